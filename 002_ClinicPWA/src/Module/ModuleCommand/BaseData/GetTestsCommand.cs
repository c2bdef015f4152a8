/*
 * Defines a module command that opens GetTestsListPage at a fixed route with a null start
 * parameter. It always reports itself as a favorite and registers no roles. Its caption and ID are
 * set once in the constructor.
 */
using Clinic.PWA.Pages.TestTransfer;
using Framework.Presentation.PWAComponents.Command;
using System;

namespace Clinic.PWA.Module.ModuleCommand.BaseData
{
    public class GetTestsCommand : BaseModuleCommand
    {
        #region Ctors


        public GetTestsCommand()
        {
            Caption = "دریافت جواب از آزمایشگاه";
            ID = new Guid("{9C7969F8-21EF-4916-AB97-599D384B46D2}");
        }
        #endregion Ctors

        #region Overrides

        public override string URL
        {
            get
            {
                return "Clinic/GetTests";
            }
        }

        public override object? InitParameter
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// The getter ignores stored state and always returns true. A set still reaches the base
        /// property but never changes what this override reports.
        /// </summary>
        public override bool IsFavorite
        {
            get
            {
                return true;
            }
            set
            {
                base.IsFavorite = value;
            }
        }

        public override Type? Type
        {
            get
            {
                return typeof(GetTestsListPage);
            }
        }

        /// <summary>
        /// Left empty, so unlike the sibling commands no roles are added for this one.
        /// </summary>
        public override void RegisterApplicationRoles()
        {
        }
        #endregion Overrides
    }
}
