/*
 * Defines the city module command. The constructor fixes its caption and ID, and the overrides
 * return a constant route, a null start parameter and the CityListPage type. Role registration
 * adds three labelled roles.
 */
using Clinic.PWA.Pages.City;
using Framework.Presentation.PWAComponents.Command;

namespace Clinic.PWA.Module.ModuleCommand.BaseData
{
    public class CityModulesCommand : BaseModuleCommand
    {
        #region Ctors


        public CityModulesCommand()
        {
            Caption = "شهرها";
            ID = new Guid("{ADB596C8-FDCF-45BB-B43E-D138AD50C6B5}");
        }
        #endregion Ctors

        #region Overrides

        public override string URL
        {
            get
            {
                return "Clinic/City";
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
                // URL and this type are constants, so every instance points at the same route and
                // page.
                return typeof(CityListPage);
            }
        }

        /// <summary>
        /// Adds the same three role labels as the other role-registering commands here, each paired
        /// with a GUID string of its own.
        /// </summary>
        public override void RegisterApplicationRoles()
        {
            RegisterApplicationRole("ایجاد", "{E4AA86C9-BABE-4EF8-B619-BC5F44DE63DE}");
            RegisterApplicationRole("ویرایش", "{3EAC2425-F4D7-4EA1-BEED-8A0A18E26807}");
            RegisterApplicationRole("حذف", "{BAF3BCC6-7BB8-4754-A50C-B9A530D856B1}");
        }
        #endregion Overrides
    }
}
