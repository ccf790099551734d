/*
 * Base for providers of external interfaces; each accessor is virtual and returns null unless a
 * subclass overrides it.
 */
namespace MelveTor.Interfaces
{
    public abstract class ExternalInterfacesBase
    {
        public virtual object GetGLInterface()
        {
            return null;
        }

        public virtual object GetCRInterface()
        {
            return null;
        }

        /// <summary>
        /// Ignores system and falls back to the parameterless overload, so a subclass overriding
        /// only that one serves both.
        /// </summary>
        public virtual object GetCRInterface(int? system)
        {
            return GetCRInterface();
        }

        public virtual object GetWOInterface()
        {
            return null;
        }

        public virtual object GetBankInterface()
        {
            return null;
        }

        public virtual object GetAPInterface()
        {
            return null;
        }

        public virtual object GetPRInterface()
        {
            return null;
        }

        public virtual object GetEquipmentRentalInterface()
        {
            return null;
        }
    }
}
