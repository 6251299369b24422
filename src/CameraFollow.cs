/*
 * Moves the camera toward the target plus a stored offset on each physics step while
 * GlobalVarS.isAnimated is false, and clamps the camera inside the limit box every frame.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public Transform target;
    private Vector3 offset;
    private bool isOffsetSet;
    [Header("batas follow player")]
    public float limitXMin;
    public float limitXMax;

    public float limitYMin;
    public float limitYMax;

    public float smoothing = 5f;
    public float moveUp = 1f;
    void Start()
    {
        isOffsetSet = false;
        FsetOffSet();
    }

    void FsetOffSet()
    {
        // kondisi awal selisih camera dan player
        offset = transform.position - target.position;
    }

    void FixedUpdate()
    {
        if (!GlobalVarS.isAnimated)
        {

            // The offset is captured again once, on the first step that is not animated, so the
            // gap at that moment becomes the follow gap.
            if (isOffsetSet == false)
            {
                FsetOffSet(); isOffsetSet = true;
            }
            Vector3 v = target.position + offset;

            // Lerp covers a fixed share of the remaining distance: with smoothing 5 and a 0.02 s
            // physics step, that is 10% per step, and values above 1 snap straight to v.
            transform.position = Vector3.Lerp(transform.position, v, smoothing * Time.deltaTime);
        }

    }

    void LateUpdate()
    {
        // This also runs while isAnimated is true, so the clamp always holds; z is left unchanged.
        transform.position = new Vector3(
            Mathf.Clamp(transform.position.x, limitXMin, limitXMax), Mathf.Clamp(transform.position.y, limitYMin, limitYMax), transform.position.z);
    }

}
