/*
 * Groups the base-data module commands under one caption and a fixed ID. AddModuleCommands builds
 * a fresh instance of each command and hands it to the base, in the order listed.
 */
using Clinic.PWA.Module.ModuleCommand.BaseData;
using Framework.Presentation.PWAComponents.Command;
using System;

namespace Clinic.PWA.Module.ModuleGroup
{
    public class BaseDataModuleGroup : BaseModuleGroupCommand
    {
        #region Ctors

        public BaseDataModuleGroup()
        {
            Caption = "اطلاعات پایه";
            ID = new Guid("{C46878B6-8AEF-461C-9EBF-9ABF4EC7C6C6}");

        }
        #endregion Ctors

        #region Overrides

        /// <summary>
        /// Adds eleven commands, each a new instance. The patient, visit and test-fetching commands
        /// in the same namespace are not added here; OperationsModuleGroup adds them.
        /// </summary>
        public override void AddModuleCommands()
        {
            AddModuleCommand(new VisitTimeModulesCommand());
            AddModuleCommand(new ServiceModulesCommand());
            AddModuleCommand(new ContractModulesCommand());
            AddModuleCommand(new TestModulesCommand());
            AddModuleCommand(new DrugsModulesCommand());
            AddModuleCommand(new SpecialtyModulesCommand());
            AddModuleCommand(new CountryModulesCommand());
            AddModuleCommand(new CityModulesCommand());
            AddModuleCommand(new DiseasesModulesCommand());
            AddModuleCommand(new DrugPanelsModulesCommand());
            AddModuleCommand(new TestPanelsModulesCommand());
        }
        #endregion Overrides
    }
}
