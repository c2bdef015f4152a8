/*
 * Defines the test panels module command. Its caption and ID are fixed in the constructor, and the
 * overrides return a constant route, a null start parameter and the TestPanelsListPage type. Three
 * roles are registered.
 */
using Clinic.PWA.Pages.TestPanels;
using Framework.Presentation.PWAComponents.Command;

namespace Clinic.PWA.Module.ModuleCommand.BaseData
{
    public class TestPanelsModulesCommand : BaseModuleCommand
    {
        #region Ctors


        public TestPanelsModulesCommand()
        {
            Caption = "پنل آزمایشات";
            ID = new Guid("{EA7AED3E-46F8-4D6E-81B7-96BAED406ABC}");
        }
        #endregion Ctors

        #region Overrides

        public override string URL
        {
            get
            {
                return "Clinic/TestPanels";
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
                // Constant, as is URL, so every instance points at the same route and page type.
                return typeof(TestPanelsListPage);
            }
        }

        /// <summary>
        /// Adds the same three role labels as the other role-registering commands, each paired with
        /// a GUID string of its own.
        /// </summary>
        public override void RegisterApplicationRoles()
        {
            RegisterApplicationRole("ایجاد", "{20F7A365-5A6F-493C-8E9B-EEBC6D12BEC1}");
            RegisterApplicationRole("ویرایش", "{62D9BA9E-391C-43F9-897D-1AEADB46EEB7}");
            RegisterApplicationRole("حذف", "{4CE9340E-5C96-482F-8683-E5801D6EAD40}");
        }
        #endregion Overrides
    }
}
