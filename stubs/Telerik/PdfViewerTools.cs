// Stand-in for Telerik UI for Blazor: PDF viewer tools left to the browser's own PDF view, so they render nothing; and the tree view, only declared.
using Microsoft.AspNetCore.Components;

namespace Telerik.Blazor.Components;

public class PdfViewerToolBarPrintTool : ComponentBase { }
public class PdfViewerToolBarSpacer : ComponentBase { }
public class PdfViewerToolBarZoomTool : ComponentBase { }
public class PdfViewerToolBarSelectionTool : ComponentBase { }
public class TelerikTreeView : ComponentBase { }
