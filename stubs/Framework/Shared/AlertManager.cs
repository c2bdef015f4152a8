// Stand-in for the in-house framework: alerts, shown by the page container that listens to AlertShown.
namespace FrameworkPresentation.Shared.Global;

public enum AlertType { Warning, Error }

public record Alert(string Title, string Message, AlertType Type);

public static class AlertManager
{
    /// <summary>Raised for every alert; page containers subscribe to show it.</summary>
    public static event Action<Alert>? AlertShown;

    public static void ShowAlert(string title, string message, AlertType type) => AlertShown?.Invoke(new Alert(title, message, type));
}
