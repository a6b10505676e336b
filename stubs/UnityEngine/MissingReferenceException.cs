// Stand-in for the Unity engine: MissingReferenceException, thrown when a destroyed object is used.
using System;

namespace UnityEngine
{
	public class MissingReferenceException : SystemException
	{
		public MissingReferenceException(string message) : base(message) { }
	}
}
