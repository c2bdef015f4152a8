namespace Clinic.PWA.Pages.Visits;

/// <summary>
/// SearchQuery starts null until set.
/// </summary>
public class VisitModel
{
    /// <summary>
    /// متن جستجو
    /// </summary>
    public string SearchQuery { get; set; }
}


#region Common

/// <summary>
/// Pairs a boolean value with a text title.
/// </summary>
public class Gender
{
    public bool value { get; set; } 
    public string Title { get; set; } 
}



#endregion
