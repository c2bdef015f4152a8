/*
 * Defines the patients module command. The constructor fixes its caption and ID, and the overrides
 * return a constant route, a null start parameter and the PatientsListPage type. The command
 * always reports itself as a favorite and registers three roles.
 */
using Clinic.PWA.Pages.Patients;
using Framework.Presentation.PWAComponents.Command;
using System;

namespace Clinic.PWA.Module.ModuleCommand.BaseData
{
    public class PatientsCommand : BaseModuleCommand
    {
        #region Ctors


        public PatientsCommand()
        {
            Caption = "پرونده بیماران";
            ID = new Guid("{48FF5825-EF60-480F-BE2D-693DBFF13361}");
        }
        #endregion Ctors

        #region Overrides

        public override string URL
        {
            get
            {
                return "Clinic/Patients";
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
        /// The getter always returns true. Assignments still pass to the base property but do not
        /// change what this override returns.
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
                // Constant, like URL, so every instance leads to the same route and page type.
                return typeof(PatientsListPage);
            }
        }

        /// <summary>
        /// Adds the same three role labels as the other role-registering commands, each paired with
        /// a GUID string of its own.
        /// </summary>
        public override void RegisterApplicationRoles()
        {
            RegisterApplicationRole("ایجاد", "{FE6D908F-D1A0-4D02-A228-9FFB0C04D366}");
            RegisterApplicationRole("ویرایش", "{9440EDE1-B7DD-4568-8BA4-C62F3EEF7618}");
            RegisterApplicationRole("حذف", "{2B294CB1-9BE1-4A87-B2AE-54E716D4D139}");
        }
        #endregion Overrides
    }
}
