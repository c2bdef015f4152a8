/*
 * Defines the diseases module command. The constructor fixes its caption and ID, and the overrides
 * give a constant route, a null start parameter and the DiseasesListPage type. Three roles are
 * registered.
 */
using Clinic.PWA.Pages.Diseases;
using Framework.Presentation.PWAComponents.Command;

namespace Clinic.PWA.Module.ModuleCommand.BaseData
{
    public class DiseasesModulesCommand : BaseModuleCommand
    {
        #region Ctors


        public DiseasesModulesCommand()
        {
            Caption = "بیماریها";
            ID = new Guid("{BC6A2350-B0D3-447A-BCD0-1BF6EE15EEF3}");
        }
        #endregion Ctors

        #region Overrides

        public override string URL
        {
            get
            {
                return "Clinic/Diseases";
            }
        }

        public override object InitParameter
        {
            get
            {
                return null;
            }
        }

        public override Type? Type
        {
            get
            {
                // URL and this type never vary, so all instances point at the same route and page.
                return typeof(DiseasesListPage);
            }
        }

        /// <summary>
        /// Adds the same three role labels as the other role-registering commands, each paired with
        /// a GUID string of its own.
        /// </summary>
        public override void RegisterApplicationRoles()
        {
            RegisterApplicationRole("ایجاد", "{3818B845-7CBB-4491-98F9-6D03D430870A}");
            RegisterApplicationRole("ویرایش", "{C8E14DFF-21AF-44DF-86EB-E9288C311525}");
            RegisterApplicationRole("حذف", "{CFA61EFB-A92C-43BE-A348-236A0E8914DC}");
        }
        #endregion Overrides
    }
}
