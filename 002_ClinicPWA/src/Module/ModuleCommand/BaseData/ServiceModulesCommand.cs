/*
 * Defines the services module command. The constructor sets its caption and ID, and the overrides
 * give a constant route, a null start parameter and the ServiceListPage type. Role registration
 * adds three roles.
 */
using Clinic.PWA.Pages.Services;
using Framework.Presentation.PWAComponents.Command;

namespace Clinic.PWA.Module.ModuleCommand.BaseData
{
    public class ServiceModulesCommand : BaseModuleCommand
    {
        #region Ctors


        public ServiceModulesCommand()
        {
            Caption = "سرویسها";
            ID = new Guid("{6F480CCA-4CCB-449D-9DEC-68B542A691E4}");
        }
        #endregion Ctors

        #region Overrides

        public override string URL
        {
            get
            {
                return "Clinic/Services";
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
                // URL and this type are constants, so all instances point at one route and one
                // page.
                return typeof(ServiceListPage);
            }
        }

        /// <summary>
        /// Registers the same three role labels as the sibling commands, each with a GUID string of
        /// its own.
        /// </summary>
        public override void RegisterApplicationRoles()
        {
            RegisterApplicationRole("ایجاد", "{30BC0706-2041-4A19-944B-EEA256D6C49A}");
            RegisterApplicationRole("ویرایش", "{DD4A7A9D-B3A7-42EE-8BC3-041A5296CBCA}");
            RegisterApplicationRole("حذف", "{DADF9BA8-AA28-423E-B0CC-89BA6A666346}");
        }
        #endregion Overrides
    }
}
