/*
 * Turns the camera from touch drags on Android and iOS, after an opening sweep. Start reads
 * per-level limits from the "env" object and stores them, then widens the working limits so
 * LateUpdate can first swing the yaw target to start_x_rot_value. When the target arrives, the
 * stored limits are restored, time is paused and the mission panel is shown. After that, touch
 * deltas scaled by field of view, plus a small noise term, move the rotationXtemp/rotationYtemp
 * targets. rotationX/rotationY chase those targets and are clamped, and the targets themselves are
 * clamped to the level limits every frame.
 */
using UnityEngine;
using System;

[AddComponentMenu("Camera-Control/Mouse Look")]
public class MouseLook : MonoBehaviour
{
    public GameObject mission_objective_panel;
    public RotationAxes axes = RotationAxes.MouseXAndY;
    public float sensitivityX = 15F;
    public float sensitivityY = 15F;
    public float minimumX = -360F;
    public float maximumX = 360F;
    public float minimumY = -60F;
    public float maximumY = 60F;
    float rotationY = 0F;
    float rotationX = 0F;

    public float rotationXtemp = 0F;
    public float rotationYtemp = 0F;

    public float noiseX = 0.1f;
    public float noiseY = 0.1f;

    public static float sensitivity = 1;
    private float noisedeltaX;
    private float noisedeltaY;

    int slider_finger_id = -1;
    int slider_finger_id_not_move = -1;
    bool is_flag_ignore_limit;
    float start_x_rot_value;

    float x_max_limit = 0;
    float x_min_limit = 0;
    float y_min_limit = 0;
    float y_max_limit = 0;

    Quaternion originalRotation;

    InGameGUI gui_script;

    array_start_pos start_positions_script;

    public GameObject slider_obj;
    public GUITexture slider_tex;

    void Awake()
    {
        is_flag_ignore_limit = false;
        start_x_rot_value = 35;
    }

    void Start()
    {
        if (GameObject.FindGameObjectWithTag("env") != null)
        {
            start_positions_script = GameObject.FindGameObjectWithTag("env").GetComponent<array_start_pos>();

            // The level vector stores the maximum in x and the minimum in y, and z is the yaw the
            // opening sweep ends at.
            minimumX = start_positions_script.rot_x_limits.y;
            maximumX = start_positions_script.rot_x_limits.x;

            start_x_rot_value = start_positions_script.rot_x_limits.z;

            // Pitch limits come from the level only on prisoner levels or level 1; otherwise the
            // inspector values, -60 to 60 by default, are kept.
            if (start_positions_script.is_prisonor_level == true || GameManager.level_no == 1)
            {
                minimumY = start_positions_script.rot_y_limits.y;
                maximumY = start_positions_script.rot_y_limits.x;
            }
        }

        // These copies are restored when the sweep ends; until then yaw may range over ±360 and
        // pitch is held to 0..40.
        x_min_limit = minimumX;
        x_max_limit = maximumX;

        y_min_limit = minimumY;
        y_max_limit = maximumY;

        minimumX = -360f;
        maximumX = 360f;

        minimumY = 0f;
        maximumY = 40;

        gui_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();

    }

    private bool once = false;

    void LateUpdate()
    {
        if (gui_script.Mode != 0)
            return;

        if (is_flag_ignore_limit == false)
        {
            // At 300 degrees per second a target starting at 0 reaches 35 in about 0.12 s;
            // MoveTowards returns the target exactly once it is within reach, which the equality
            // check below relies on.
            rotationXtemp = Mathf.MoveTowards(rotationXtemp, start_x_rot_value, 300 * Time.deltaTime);

            // Each frame covers a third of the remaining gap, scaled by timeScale: with a gap of
            // 30, rotationX moves 10.
            rotationX += (rotationXtemp - rotationX) / 3 * Time.timeScale;
            rotationY += (rotationYtemp - rotationY) / 3 * Time.timeScale;

            rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);
            rotationX = Mathf.Clamp(rotationX, minimumX, maximumX);

            transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(rotationY, rotationX, 0)), 20 * Time.deltaTime);


            if (rotationXtemp == start_x_rot_value)
            {
                is_flag_ignore_limit = true;

                minimumX = x_min_limit;
                maximumX = x_max_limit;

                minimumY = y_min_limit;
                maximumY = y_max_limit;

                // With timeScale at 0, the chase steps, which multiply by Time.timeScale, stop
                // moving as well.
                Time.timeScale = 0;
                mission_objective_panel.SetActive(true);
            }

            return;
        }

        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
            if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                // A drag over the visible slider texture is left to the slider and does not turn
                // the camera.
                if (slider_obj.activeInHierarchy)
                    if (slider_tex.HitTest(Input.GetTouch(0).position) == true)
                        return;

                if (axes == RotationAxes.MouseXAndY)
                {
                    float camera_fov = Camera.main.fieldOfView;

                    // Sensitivity follows field of view: at 60 degrees it is 60/850 ≈ 0.071
                    // degrees per pixel, so a narrower zoomed view turns more slowly.
                    camera_fov /= 850f;

                    sensitivityX = camera_fov;
                    sensitivityY = camera_fov;

                    // Each noise term eases a hundredth of the way toward a fresh random target
                    // every frame, giving a slow drift added to the drag.
                    noisedeltaX += (Mathf.Cos(Time.time) * UnityEngine.Random.Range(-10, 10) / 5 * noiseX - noisedeltaX) / 100 * Time.timeScale;
                    noisedeltaY += (Mathf.Sin(Time.time) * UnityEngine.Random.Range(-10, 10) / 5 * noiseY - noisedeltaY) / 100 * Time.timeScale;
                    rotationXtemp += Input.GetTouch(0).deltaPosition.x * sensitivityX * sensitivity + noisedeltaX;
                    rotationYtemp += Input.GetTouch(0).deltaPosition.y * sensitivityY * sensitivity + noisedeltaY;

                    rotationX += (rotationXtemp - rotationX) / 3 * Time.timeScale;
                    rotationY += (rotationYtemp - rotationY) / 3 * Time.timeScale;

                    rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);
                    rotationX = Mathf.Clamp(rotationX, minimumX, maximumX);

                    transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(-rotationY, rotationX, 0)), 9 * Time.deltaTime);
                }

                // once limits scheduling of the zoom tutorial call to a single time per component.
                if (PlayerPrefs.GetInt("tut") == 1 && once == false)
                {
                    Invoke("make_tut_call", 1.5f);
                    once = true;
                }
            }

        // The targets are clamped to the stored level limits, so dragging past an edge does not
        // build up a target the camera must later unwind.
        if (rotationXtemp < x_min_limit)
        {
            rotationXtemp = x_min_limit;
        }
        else if (rotationXtemp > x_max_limit)
        {
            rotationXtemp = x_max_limit;
        }

        if (rotationYtemp > y_max_limit)
        {
            rotationYtemp = y_max_limit;
        }
        else if (rotationYtemp < y_min_limit)
        {
            rotationYtemp = y_min_limit;
        }
    }

    /// <summary>
    /// Stores the finger id; now_move resets it to -1.
    /// </summary>
    public void do_not_move(int id)
    {
        slider_finger_id_not_move = id;
    }

    public void now_move()
    {
        slider_finger_id_not_move = -1;
    }

    private Camera cam_scope_zoom;

    public void currently_gun_zoom_cam_active(GameObject obj)
    {
    }

    public void make_tut_call()
    {
        GameObject.FindGameObjectWithTag("tutorial").SendMessage("Zoom_tut");
    }

    public enum RotationAxes
    {
        MouseXAndY = 0,
        MouseX = 1,
        MouseY = 2
    }
}
