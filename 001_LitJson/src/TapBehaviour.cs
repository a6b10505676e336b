/// <summary>
/// Interface with two no-argument callbacks, TapDown and Hover.
/// </summary>
interface TapBehaviour
{
	void TapDown ();
    void Hover();
}
