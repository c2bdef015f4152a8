/*
 * Defines the drug panels module command. The constructor sets its caption and ID, and the
 * overrides return a constant route, a null start parameter and the DrugPanelsListPage type. Role
 * registration adds three roles.
 */
using Clinic.PWA.Pages.DrugPanels;
using Framework.Presentation.PWAComponents.Command;

namespace Clinic.PWA.Module.ModuleCommand.BaseData
{
    public class DrugPanelsModulesCommand : BaseModuleCommand
    {
        #region Ctors


        public DrugPanelsModulesCommand()
        {
            Caption = "پنل دارویی";
            ID = new Guid("{64EDBA6D-93CF-47F0-A667-F12EB292D213}");
        }
        #endregion Ctors

        #region Overrides

        public override string URL
        {
            get
            {
                return "Clinic/DrugPanels";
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
                // Fixed like URL, so every instance maps to the same route and page type.
                return typeof(DrugPanelsListPage);
            }
        }

        /// <summary>
        /// Registers the same three role labels as the sibling commands, each one with a GUID
        /// string of its own.
        /// </summary>
        public override void RegisterApplicationRoles()
        {
            RegisterApplicationRole("ایجاد", "{C709E3E4-7DF0-43F0-B897-DAC386C2D326}");
            RegisterApplicationRole("ویرایش", "{E1D957B3-6F27-4CE1-8988-CFFE5C97854D}");
            RegisterApplicationRole("حذف", "{02A877BB-2433-4C33-8D1A-F8FD4F0AC58D}");
        }
        #endregion Overrides
    }
}
