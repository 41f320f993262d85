/*
 * Pans the main camera with the Horizontal and Vertical axes and sets its height with the scroll
 * wheel, clamped to minMaxZoom. It derives pitch and field of view from curves keyed on the zoom
 * fraction, easing height, pitch and field of view toward their targets each frame.
 */
using UnityEngine;

public class cameraMovement : MonoBehaviour
{
    public float heightOffset = 15f;
    public float cameraSpeed = 2f;
    public float zoomSpeed = 10f;
    public Vector2 minMaxZoom = new Vector2(20, 60);
    public float lerpSpeed = 7.5f;
    public AnimationCurve rotationZoom;
    public AnimationCurve fovZoom;
    private float rotationCurve;
    private float lerpCurve;
    private float lerpFov;

    private Camera mainCam;
    private Transform cameraTransform;

    private float currentOffset;
    private float lerpOffset;

    void Start()
    {
        mainCam = Camera.main;
        cameraTransform = mainCam.transform;
        currentOffset = heightOffset;
        lerpOffset = currentOffset;
    }

    void Update()
    {
        cameraTransform.position = cameraTransform.position + new Vector3(Input.GetAxis("Horizontal") * cameraSpeed, 0, Input.GetAxis("Vertical") * cameraSpeed);

        // Scrolling up lowers the target height.
        lerpOffset = Mathf.Clamp(lerpOffset - Input.GetAxis("Mouse ScrollWheel") * zoomSpeed, minMaxZoom.x, minMaxZoom.y);
        currentOffset = Mathf.Lerp(currentOffset, lerpOffset, Time.deltaTime * lerpSpeed);

        cameraTransform.position = new Vector3(cameraTransform.position.x, currentOffset, cameraTransform.position.z);
        // Gives 0 at the highest zoom and 1 at the lowest. With a 20 to 60 range, a height of 40
        // gives 1 - 20/40 = 0.5. The starting height of 15 gives 1.125, which lies outside the
        // range.
        rotationCurve = 1f - ((cameraTransform.position.y - minMaxZoom.x) / (minMaxZoom.y - minMaxZoom.x));

        // lerpCurve and lerpFov start at 0, so pitch and field of view ease in from zero.
        lerpCurve = Mathf.Lerp(lerpCurve, rotationZoom.Evaluate(rotationCurve), Time.deltaTime * lerpSpeed);
        cameraTransform.rotation = Quaternion.Euler(lerpCurve, 0, 0);

        lerpFov = Mathf.Lerp(lerpFov, fovZoom.Evaluate(rotationCurve), Time.deltaTime * lerpSpeed);
        mainCam.fieldOfView = lerpFov;
    }
}
