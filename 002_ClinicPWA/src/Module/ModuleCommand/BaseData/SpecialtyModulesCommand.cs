/*
 * Defines the specialties module command. Its caption and ID are fixed in the constructor, and the
 * overrides return a constant route, a null start parameter and the SpecialityListPage type. Three
 * roles are registered.
 */
using Clinic.PWA.Pages.Specialties;
using Framework.Presentation.PWAComponents.Command;

namespace Clinic.PWA.Module.ModuleCommand.BaseData
{
    public class SpecialtyModulesCommand : BaseModuleCommand
    {
        #region Ctors


        public SpecialtyModulesCommand()
        {
            Caption = "تخصص ها";
            ID = new Guid("{03CEDE8A-1DBE-4296-9291-F596E47C2064}");
        }
        #endregion Ctors

        #region Overrides

        public override string URL
        {
            get
            {
                return "Clinic/Specialties";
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
                // Constant like URL, so every instance maps to the same route and page type.
                return typeof(SpecialityListPage);
            }
        }

        /// <summary>
        /// Adds the same three role labels as the other role-registering commands, each paired with
        /// a GUID string of its own.
        /// </summary>
        public override void RegisterApplicationRoles()
        {
            RegisterApplicationRole("ایجاد", "{6054FAFF-6B8D-4E3F-A1FD-DB8ECF1C65E8}");
            RegisterApplicationRole("ویرایش", "{FA464D12-0EB7-4C19-BCB4-A18F46903C19}");
            RegisterApplicationRole("حذف", "{3DFEE6FA-90B6-4AED-BFFB-A7F23B0F52C6}");
        }
        #endregion Overrides
    }
}
