using UnityEngine;
using DG.Tweening;

public class Basics : MonoBehaviour
{
    public Transform cubeA;
    public Transform cubeB;

    // Start is called before the first frame update
    void Start()
    {
        // Set up DOTween once before any tween is made; only errors are logged.
        DOTween.Init(false, true, LogBehaviour.ErrorsOnly);
        //1. DOtween sementara blm tau pake transform.move
        cubeA.transform.DOMove(new Vector3(-2f, 2, 0), 1).SetLoops(-1, LoopType.Yoyo).SetRelative();

        //2. DOtween tweening tapi tanpa transform
        DOTween.To(() => cubeB.position, x => cubeB.position = x, new Vector3(-2f, 2, 0), 1).SetLoops(-1, LoopType.Yoyo).SetRelative();
    }

}
