/*
 * Defines the contracts module command. Its caption and ID are fixed in the constructor, and the
 * overrides return a constant route, no start parameter and the ContractListPage type. Three roles
 * are registered.
 */
using Clinic.PWA.Pages.Contracts;
using Framework.Presentation.PWAComponents.Command;

namespace Clinic.PWA.Module.ModuleCommand.BaseData
{
    public class ContractModulesCommand : BaseModuleCommand
    {
        #region Ctors


        public ContractModulesCommand()
        {
            Caption = "قراردادها";
            ID = new Guid("{2822AE2B-E600-4923-AEA7-49E951E95260}");
        }
        #endregion Ctors

        #region Overrides

        public override string URL
        {
            get
            {
                return "Clinic/Contracts";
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
                // Together with URL, this constant ties every instance to one route and one page
                // type.
                return typeof(ContractListPage);
            }
        }

        /// <summary>
        /// Adds the same three role labels used by the other role-registering commands, each paired
        /// with a GUID string of its own.
        /// </summary>
        public override void RegisterApplicationRoles()
        {
            RegisterApplicationRole("ایجاد", "{7CD98F5A-8FA9-424E-AD02-2936C2007C39}");
            RegisterApplicationRole("ویرایش", "{CF51D569-3082-40A9-A17E-3B9AD7DDD3E3}");
            RegisterApplicationRole("حذف", "{F8A9193F-071D-4163-A6F9-46DC87F5BE3D}");
        }
        #endregion Overrides
    }
}
