/*
 * Defines the clinic module for the framework's module base class, with a fixed ID, the same
 * string as name and category, visibility and preloading turned on, two module groups added as
 * commands, and the specialty manager bound in dependency injection.
 */
using Clinic.Presentation.Data;
using Clinic.Presentation.Interface;
using Clinic.PWA.Module.ModuleGroup;
using Framework.Presentation.PWAComponents.Module.Base;
using Microsoft.Extensions.DependencyInjection;

namespace Clinic.PWA.Module;

public class MainModule : BaseModule
{
    /// <summary>
    /// A new Guid is parsed on each read, but from a constant string, so the module's identity
    /// stays the same on every call.
    /// </summary>
    public override Guid ID => new Guid("{30DEDAAF-D516-4399-ACC0-598CD2C70B59}");

    public override string Name => "مطب";

    public override bool IsVisible => true;

    public override bool NeedPreload => true;

    public override string CategoryName => "مطب";

    public override void AddModuleCommands()
    {
        AddModuleCommand(new OperationsModuleGroup());
        AddModuleCommand(new BaseDataModuleGroup());
    }

    public override void RegisterServices(IServiceCollection services)
    {
        // Transient registration gives each resolution of ISpecialtyManager its own
        // SpecialtyManager instance.
        services.AddTransient<ISpecialtyManager, SpecialtyManager>();
    }
}
