/// <summary>
/// NONE is 0, so an unset value means no point system.
/// </summary>
public enum APOLOGY_ITEM_TYPE {

	NONE,		// なし

	DEKAPOINT,	// デカポイント制度
	EVENTPOINT,	// イベントポイント制度
}
