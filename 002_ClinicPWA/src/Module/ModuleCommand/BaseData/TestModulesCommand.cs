/*
 * Defines the tests module command. The constructor sets its caption and ID, and the overrides
 * give a constant route, a null start parameter and the TestListPage type. Role registration adds
 * three roles.
 */
using Clinic.PWA.Pages.Tests;
using Framework.Presentation.PWAComponents.Command;

namespace Clinic.PWA.Module.ModuleCommand.BaseData
{
    public class TestModulesCommand : BaseModuleCommand
    {
        #region Ctors


        public TestModulesCommand()
        {
            Caption = "تست ها";
            ID = new Guid("{E624EC91-D9E8-4985-BC7E-90FC8941F428}");
        }
        #endregion Ctors

        #region Overrides

        public override string URL
        {
            get
            {
                return "Clinic/Tests";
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
                // URL and this type never change, so all instances lead to the same page.
                return typeof(TestListPage);
            }
        }

        /// <summary>
        /// Registers the same three role labels as the sibling commands, each with a GUID string of
        /// its own.
        /// </summary>
        public override void RegisterApplicationRoles()
        {
            RegisterApplicationRole("ایجاد", "{516CB9FC-4E29-4CA8-96D4-2B3DAAD61192}");
            RegisterApplicationRole("ویرایش", "{A8EBE0FA-5544-45C7-8F8F-0F8755CC90A6}");
            RegisterApplicationRole("حذف", "{BE51FE59-0DCA-41FA-9CC3-D31B4F5A9876}");
        }
        #endregion Overrides
    }
}
