// Stand-in for Telerik UI for Blazor: the combo box, the same pick-from-Data list as the drop-down list.
namespace Telerik.Blazor.Components;

public class TelerikComboBox<TItem, TValue> : TelerikDropDownList<TItem, TValue> { }
