/*
 * Defines the drugs module command. Its caption and ID are set in the constructor, and the
 * overrides give a constant route, a null start parameter and the DrugListPage type. Three roles
 * are registered.
 */
using Clinic.PWA.Pages.Drugs;
using Framework.Presentation.PWAComponents.Command;

namespace Clinic.PWA.Module.ModuleCommand.BaseData
{
    public class DrugsModulesCommand : BaseModuleCommand
    {
        #region Ctors


        public DrugsModulesCommand()
        {
            Caption = "دارو ها";
            ID = new Guid("{65A95885-9E1A-49BF-9C34-60E381F64E1B}");
        }
        #endregion Ctors

        #region Overrides

        public override string URL
        {
            get
            {
                return "Clinic/Drugs";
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
                // Constant, as is URL, so all instances lead to the same route and page type.
                return typeof(DrugListPage);
            }
        }

        /// <summary>
        /// Adds the same three role labels as the other role-registering commands, each paired with
        /// a GUID string of its own.
        /// </summary>
        public override void RegisterApplicationRoles()
        {
            RegisterApplicationRole("ایجاد", "{589F592F-D4A6-4F2A-AC33-987F8F725C0E}");
            RegisterApplicationRole("ویرایش", "{4E6F4826-F4D2-4289-ACF9-2A0165A7B3CA}");
            RegisterApplicationRole("حذف", "{4A480E7E-C44E-4E42-A0F8-92F965ABB6DF}");
        }
        #endregion Overrides
    }
}
