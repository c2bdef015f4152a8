// Stand-in for the in-house framework: detail form states and their change event.
namespace FrameworkPresentation.Shared;

public enum FormState { None, Create, Edit, Add, Informantion, View = None, New = Create, AddNew = Create, Update = Edit }

public class FormStateChangingEventArgs(FormState oldFormState, FormState newFormState) : EventArgs
{
    public FormState OldFormState { get; } = oldFormState;
    public FormState NewFormState { get; } = newFormState;
}
