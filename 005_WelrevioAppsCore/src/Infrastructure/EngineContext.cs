/*
 * Keeps the process-wide engine in Singleton<IEngine>, creating and initializing it on the first
 * read of Current or on a forced re-creation. The method is synchronized, so concurrent first
 * requests build a single engine. Each non-forced call also installs the metadata provider and
 * turns off implicit required validation for value types.
 */
using System.Runtime.CompilerServices;
using System.Web.Mvc;
using Welrevio.BO;
using Welrevio.Apps.Core.Mvc;

namespace Welrevio.Apps.Core.Infrastructure
{
    public class EngineContext
    {
        private static volatile bool _initialized;

        /// <summary>
        /// Initializes a static instance of EngineContext using the MEF engine
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void InitializeMEF(bool forceRecreate)
        {
            if (Singleton<IEngine>.Instance == null || forceRecreate)
            {
                // The engine is stored before its components are initialized. If initialization
                // throws, the stored engine is cleared so that the next read of Current retries.
                _initialized = false;
                Singleton<IEngine>.Instance = CreateEngineInstance();
                try
                {
                    Singleton<IEngine>.Instance.InitializeMEFComponents();
                }
                catch
                {
                    Singleton<IEngine>.Instance = null;
                    throw;
                }
                _initialized = true;
            }

            // A forced call only rebuilds the engine and leaves these global MVC settings
            // untouched, so they are applied only by non-forced calls.
            if (!forceRecreate)
            {
                //NOTE: we set this metadata provider so that model attributes are exposed in the additional values
                ModelMetadataProviders.Current = new WelrevioMetadataProvider();

                //NOTE: do not add implicit "required" validation for value types
                DataAnnotationsModelValidatorProvider.AddImplicitRequiredAttributeForValueTypes = false;
            }
        }

        /// <summary>
        /// Create a engine instance
        /// </summary>
        /// <returns>Engine object</returns>
        public static IEngine CreateEngineInstance()
        {
            return new WelrevioEngine();
        }

        /// <summary>
        /// The current engine
        /// </summary>
        public static IEngine Current
        {
            get
            {
                // This check runs outside the lock, and the synchronized InitializeMEF checks
                // again, so only one caller creates the engine.
                if (!_initialized || Singleton<IEngine>.Instance == null)
                {
                    InitializeMEF(false);
                }
                return Singleton<IEngine>.Instance;
            }
        }
    }
}
