/*
 * Animates two cubes forever: each moves by (-2, 2, 0) from its start position over one second and
 * then back, cubeA with DOMove and cubeB through a generic getter/setter tween.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Basics : MonoBehaviour
{
    public Transform cubeA;
    public Transform cubeB;

    void Start()
    {
        DOTween.Init(recycleAllByDefault: false, useSafeMode: true, logBehaviour: LogBehaviour.ErrorsOnly);
        
        cubeA.DOMove(new Vector3(-2, 2, 0), 1).SetRelative().SetLoops(-1, LoopType.Yoyo);

        DOTween.To(() => cubeB.position, x => cubeB.position = x, Vector3.right * -2 + Vector3.up * 2, 1).
            SetRelative().SetLoops(-1, LoopType.Yoyo);
    }
}
