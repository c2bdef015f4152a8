/*
 * Defines the visits module command. Its caption and ID are fixed in the constructor, and the
 * overrides return a constant route, a null start parameter and the VisitListPage type. The
 * command always reports itself as a favorite and registers three roles.
 */
using Clinic.PWA.Pages.Visits;
using Framework.Presentation.PWAComponents.Command;
using System;

namespace Clinic.PWA.Module.ModuleCommand.BaseData
{
    public class VisitsModulesCommand : BaseModuleCommand
    {
        #region Ctors


        public VisitsModulesCommand()
        {
            Caption = "نوبت دهی";
            ID = new Guid("{F8A2DC69-9599-4606-9956-662523C000BE}");
        }
        #endregion Ctors

        #region Overrides

        public override string URL
        {
            get
            {
                return "Clinic/Visits";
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
        /// The getter returns true in every case. A set reaches the base property, but what this
        /// override reports stays unchanged.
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
                // URL and this type are fixed, so every instance points at the same route and
                // page.
                return typeof(VisitListPage);
            }
        }

        /// <summary>
        /// Adds the same three role labels as the other role-registering commands, each paired with
        /// a GUID string of its own.
        /// </summary>
        public override void RegisterApplicationRoles()
        {
            RegisterApplicationRole("ایجاد", "{A0D72BBD-C134-4962-A165-638ED20E60A3}");
            RegisterApplicationRole("ویرایش", "{046417AF-7617-4283-AA0F-E4B4EED1F11C}");
            RegisterApplicationRole("حذف", "{1C049FBC-3281-4B50-9B03-BD997EBEA9A2}");
        }
        #endregion Overrides
    }
}
