// Stand-in for the Cartoon FX demo script CFX_Demo_Translate: a component that the effect scripts switch off.
using UnityEngine;

public class CFX_Demo_Translate : MonoBehaviour
{
}
