/*
 * Defines the visit times module command. The constructor sets its caption and ID, and the
 * overrides give a constant route, a null start parameter and the VisitTimeListPage type. The
 * command always reports itself as a favorite and registers three roles.
 */
using Clinic.PWA.Pages.VisitTimes;
using Framework.Presentation.PWAComponents.Command;

namespace Clinic.PWA.Module.ModuleCommand.BaseData
{
    public class VisitTimeModulesCommand : BaseModuleCommand
    {
        #region Ctors


        public VisitTimeModulesCommand()
        {
            Caption = "تقویم کاری";
            ID = new Guid("{3D546766-D9D5-4511-9968-BF5B2F1F8A60}");
        }
        #endregion Ctors

        #region Overrides

        public override string URL
        {
            get
            {
                return "Clinic/VisitTimes";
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
        /// The getter always returns true whatever was assigned. The setter forwards the value to
        /// the base, but this override never reads it back.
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
                // Constant, like URL, so all instances lead to one route and one page type.
                return typeof(VisitTimeListPage);
            }
        }

        /// <summary>
        /// Registers the same three role labels as the sibling commands, each with a GUID string of
        /// its own.
        /// </summary>
        public override void RegisterApplicationRoles()
        {
            RegisterApplicationRole("ایجاد", "{E94C16CE-7BD2-470E-ABB0-D9CE41E713E4}");
            RegisterApplicationRole("ویرایش", "{746C6D22-124E-4C79-8696-41D21D8085A9}");
            RegisterApplicationRole("حذف", "{93785B02-6655-41A5-A229-7FA3F916C2A9}");
        }
        #endregion Overrides
    }
}
