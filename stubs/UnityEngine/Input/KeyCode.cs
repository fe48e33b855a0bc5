// Stand-in for UnityEngine.KeyCode (Unity engine): the keys the code reads.
namespace UnityEngine
{
    public enum KeyCode
    {
        D = 100,
        F = 102
    }
}
