/*
 * Defines the country module command. The constructor sets a fixed caption and ID, and the
 * overrides report a constant route, a null start parameter and the CountryListPage type. Role
 * registration adds three roles.
 */
using Clinic.PWA.Pages.Country;
using Framework.Presentation.PWAComponents.Command;

namespace Clinic.PWA.Module.ModuleCommand.BaseData
{
    public class CountryModulesCommand : BaseModuleCommand
    {
        #region Ctors


        public CountryModulesCommand()
        {
            Caption = "کشورها";
            ID = new Guid("{7D2C4186-84DC-489F-B925-20C7B7FEA968}");
        }
        #endregion Ctors

        #region Overrides

        public override string URL
        {
            get
            {
                return "Clinic/Country";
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
                // Constant, like URL, so every instance of this command leads to the same page
                // type.
                return typeof(CountryListPage);
            }
        }

        /// <summary>
        /// Registers the same three role labels as the sibling commands, each with a GUID string of
        /// its own.
        /// </summary>
        public override void RegisterApplicationRoles()
        {
            RegisterApplicationRole("ایجاد", "{415AC715-F8E7-479D-8F1D-911E1D20A149}");
            RegisterApplicationRole("ویرایش", "{915D2C1D-03E0-44D8-AB12-25BFCAFFE7AA}");
            RegisterApplicationRole("حذف", "{F5E4C7C1-4CFA-48C0-9A64-074063B8A5AD}");
        }
        #endregion Overrides
    }
}
