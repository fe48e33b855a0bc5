using UnityEngine.Events;

namespace CalsaLio.Utils.Extensions
{
    /// <summary>
    /// Invokes that do nothing when no handler is attached.
    /// </summary>
    public static class UnityActionExtensions
    {
        public static void Dispatch(this UnityAction action)
        {
            action?.Invoke();
        }

        public static void Dispatch<T>(this UnityAction<T> action, T arg)
        {
            action?.Invoke(arg);
        }

        public static void Dispatch<T0, T1>(this UnityAction<T0, T1> action, T0 arg0, T1 arg1)
        {
            action?.Invoke(arg0, arg1);
        }

        /// <summary>
        /// False when null or bound to a destroyed Unity object.
        /// </summary>
        public static bool IsValid(this UnityAction action)
        {
            return action != null && !(action.Target is UnityEngine.Object target && target == null);
        }
    }
}
