namespace RenreVik {

	/// <summary>
	/// MonoBehaviour ではないシングルトンの基盤。最初に使われたときに作る。
	/// </summary>
	/// <typeparam name="T">派生クラスのクラス名を指定する( class A : BaseSingleton<A> { } )</typeparam>
	public class BaseSingleton<T> where T : class, new () {

		private static T instance;

		public static T Instance {
			get {
				if (instance == null) {
					instance = new T ();
				}
				return instance;
			}
		}
	}
}
