/*
 * Finds an object of a requested type in an exportable entity, or in the original entities that
 * reference entities wrap. A yes/no test and callback helpers are built on that one lookup.
 */
using System;

namespace EvidenceCenter.ViewDataProvider.Interfaces.Data
{
    public static class MasterDetailEntityExtensions
    {
        public static bool IsSupported<T>(this IExportableEntity mde) where T : class
        {
            var result = false;
            // The callback only sets the flag, so the result is whether AsSupported found a
            // non-null T.
            mde.IfSupported<T>(_ => result = true);
            return result;
        }

        public static void IfSupported<T>(this IExportableEntity mde, Action<T> act, Action notSupportedAct = null)
            where T : class
        {
            var supportedT = mde.AsSupported<T>();
            if (supportedT != null) act(supportedT);
            else notSupportedAct?.Invoke();
        }

        /// <summary>Extracts instance of passed type. </summary>
        /// <returns> Requested type or default if instance cannot be extracted. </returns>
        public static T AsSupported<T>(this IExportableEntity mde) where T : class
        {
            var result = default(T);
            // Checks the entity itself, then follows OriginalMde. The loop stops on the first
            // match, a non-reference entity, a null original, or the depth limit.
            for (var level = 0; mde is not null; mde = DescentOneNestingLevelOfSupporting(ref level, mde))
            {
                if ((result = mde as T) is not null) break;
            }

            return result;
        }

        private const int maxNestingLevelOfSupporting = 3;
        private static IExportableEntity DescentOneNestingLevelOfSupporting(ref int currentLevel,
            IExportableEntity mde)
        {
            // With the limit of 3, at most four entities are checked: levels 0 through 3.
            if (currentLevel >= maxNestingLevelOfSupporting) return null;

            if (mde is not IReferenceMasterDetailEntity refMde) return null;
            currentLevel++;
            return refMde.OriginalMde;
        }
    }
}
