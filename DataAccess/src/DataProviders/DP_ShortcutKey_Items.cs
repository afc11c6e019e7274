/*
 * Describes one user shortcut: Control, Shift and Alt are bool flags and FKey is a string.
 * FinalShortcutKey is stored text and is not derived from them in this class.
 */
namespace DataAccess.DataProviders
{
	public  class DP_ShortcutKey_Items
	{
		public string Id { set; get; }
		public string PageIndex { set; get; }
		public string PageText { set; get; }
		public bool ControlKey { set; get; }
		public bool ShiftKey { set; get; }
		public bool AltKey { set; get; }
		public string FKey { set; get; }
		public string OperateIndex { set; get; }
		public string OperateText { set; get; }
		public string UserId { set; get; }
		public string FinalShortcutKey { set; get; }
	}
}
