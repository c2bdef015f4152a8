// Stand-in for the in-house framework: the framework's grids, plain Telerik grids under other names.
using Telerik.Blazor.Components;

namespace Framework.Presentation.PWAComponents.Controls;

public class FenvitorGrid<TItem> : TelerikGrid<TItem> { }

public class RahaGrid<TItem> : TelerikGrid<TItem> { }
