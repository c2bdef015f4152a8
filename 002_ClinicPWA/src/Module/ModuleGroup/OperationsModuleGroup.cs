/*
 * Groups the patient, visit and test-fetching commands under its own caption and fixed ID, adding
 * a new instance of each in that order.
 */
using Clinic.PWA.Module.ModuleCommand.BaseData;
using Framework.Presentation.PWAComponents.Command;
using System;

namespace Clinic.PWA.Module.ModuleGroup
{
    public class OperationsModuleGroup : BaseModuleGroupCommand
    {
        #region Ctors

        public OperationsModuleGroup()
        {
            Caption = "عملیات";
            ID = new Guid("{38ECE0C8-0EFD-4AD3-9308-D59E0E66A3F0}");

        }
        #endregion Ctors

        #region Overrides

        public override void AddModuleCommands()
        {
            // These three commands come from the BaseData command namespace but are added here
            // rather than in BaseDataModuleGroup.
            AddModuleCommand(new PatientsCommand());
            AddModuleCommand(new VisitsModulesCommand());
            AddModuleCommand(new GetTestsCommand());

        }
        #endregion Overrides
    }
}
