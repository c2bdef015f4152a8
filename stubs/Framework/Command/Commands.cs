// Stand-in for the in-house framework: page commands, menu commands and menu groups.
namespace Framework.Presentation.PWAComponents.Command;

/// <summary>A command: a button of a page's command bar, or a menu entry.</summary>
public class BaseCommand
{
    public BaseCommand() { }
    public BaseCommand(string commandKey, string caption) => (CommandKey, Caption) = (commandKey, caption);

    public string CommandKey { get; protected set; }
    public string Caption { get; set; }
}

public record ApplicationRole(string Title, string Key);

/// <summary>A menu entry: opens the page <see cref="Type"/> at <see cref="URL"/>.</summary>
public class BaseModuleCommand : BaseCommand
{
    public Guid ID { get; set; }
    public virtual string URL { get; }
    public virtual object? InitParameter { get; }
    public virtual Type? Type { get; }
    public virtual bool IsFavorite { get; set; }

    /// <summary>Roles the entry declares; recorded only (the stand-in's user holds every role).</summary>
    public List<ApplicationRole> ApplicationRoles { get; } = new();

    public virtual void RegisterApplicationRoles() { }
    protected void RegisterApplicationRole(string title, string key) => ApplicationRoles.Add(new ApplicationRole(title, key));
}

/// <summary>A menu group holding its entries.</summary>
public class BaseModuleGroupCommand : BaseCommand
{
    public Guid ID { get; set; }
    public List<BaseModuleCommand> Commands { get; } = new();

    public virtual void AddModuleCommands() { }

    public void AddModuleCommand(BaseModuleCommand command)
    {
        Commands.Add(command);
        command.RegisterApplicationRoles();
    }
}
