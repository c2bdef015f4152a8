// Stand-in for the in-house framework: a module (one menu section) that the host loads.
using Framework.Presentation.PWAComponents.Command;
using Microsoft.Extensions.DependencyInjection;

namespace Framework.Presentation.PWAComponents.Module.Base;

public class BaseModule
{
    public virtual Guid ID { get; }
    public virtual string Name { get; }
    public virtual bool IsVisible { get; }
    public virtual bool NeedPreload { get; }
    public virtual string CategoryName { get; }

    /// <summary>The menu groups, in the order added; filled by <see cref="AddModuleCommands"/>.</summary>
    public List<BaseModuleGroupCommand> Groups { get; } = new();

    public virtual void AddModuleCommands() { }
    public virtual void RegisterServices(IServiceCollection services) { }

    public void AddModuleCommand(BaseModuleGroupCommand group)
    {
        Groups.Add(group);
        group.AddModuleCommands();
    }
}
