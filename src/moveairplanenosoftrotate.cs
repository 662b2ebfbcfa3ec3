/// <summary>
/// Flies the object each frame, with pitch, yaw and roll from input, forward travel in proportion
/// to speed, and vertical drift from speed above or below 700. The first branch reads Unity's
/// Vertical and Horizontal axes and the Fire1 and Fire2 buttons; the second reads the static
/// horInput, verInput, accInput and brakeInput fields and runs on Android or whenever gameover is
/// nonzero. Ground contact comes from groundtrigger.triggered, which blocks pitch input and the
/// roll that comes with turning, and stops downward drift.
/// </summary>
[System.Serializable]
public class moveairplanenosoftrotate : UnityEngine.MonoBehaviour {
    public static int triggered;
    /// <summary>
    /// Any nonzero value sends Update into the static-input branch, the same as on Android.
    /// </summary>
    public static int gameover;
    public float speed;
    /// <summary>
    /// Euler angles cut to whole degrees and refreshed after forward travel each frame, so the
    /// bank-limit checks earlier in the next frame read last frame's roll.
    /// </summary>
    public int rotationx;
    public int rotationy;
    public int rotationz;
    public float positionx;
    public float positiony;
    public float positionz;
    /// <summary>
    /// These inputs drive the second branch; horInput and verInput scale rotations like axes, and
    /// accInput and brakeInput are compared with 0 and 1.
    /// </summary>
    public static float horInput;
    public static float verInput;
    public static float accInput;
    public static float brakeInput;
    /// <summary>
    /// Vertical drift rate, speed minus 700: 725 gives 25, 600 gives -100, applied at a tenth of a
    /// unit per second per point.
    /// </summary>
    public float uplift;
    public float airplaneangley;
    /// <summary>
    /// Clears the static inputs and starts at speed 725, just above the 595 that pitch control
    /// needs.
    /// </summary>
    public virtual void Start() {
        global::moveairplanenosoftrotate.horInput = 0;
        global::moveairplanenosoftrotate.verInput = 0;
        global::moveairplanenosoftrotate.accInput = 0;
        global::moveairplanenosoftrotate.brakeInput = 0;
        this.speed = 725;
    }
    public virtual void Update() {
        this.airplaneangley = this.transform.eulerAngles.y;
        if ((global::moveairplanenosoftrotate.gameover == 0 && !(UnityEngine.Application.platform == global::UnityEngine.RuntimePlatform.Android))) {
            // Pitch needs speed above 595 and no ground contact; at or above height 215, negative
            // Vertical input gives no pitch.
            if ((!(this.speed <= 595) && global::groundtrigger.triggered == 0)) {
                if ((!(this.transform.position.y >= 215))) {
                    this.transform.Rotate(((UnityEngine.Input.GetAxis("Vertical") * UnityEngine.Time.deltaTime) * 100), 0, 0);
                } else {
                    if ((!(UnityEngine.Input.GetAxis("Vertical") < 0))) {
                        this.transform.Rotate(((UnityEngine.Input.GetAxis("Vertical") * UnityEngine.Time.deltaTime) * 100), 0, 0);
                    } else {
                        this.transform.Rotate(((0 * UnityEngine.Time.deltaTime) * 100), 0, 0);
                    }
                }
            }
            // Yaw turns about the world up axis, so the heading changes the same way whatever the
            // bank; full input gives 100 degrees per second.
            this.transform.Rotate(0, ((UnityEngine.Input.GetAxis("Horizontal") * UnityEngine.Time.deltaTime) * 100), 0, global::UnityEngine.Space.World);
            if ((global::groundtrigger.triggered == 0)) {
                // In the air, turning also rolls the opposite way at half the yaw rate.
                this.transform.Rotate(0, 0, (((UnityEngine.Input.GetAxis("Horizontal") * UnityEngine.Time.deltaTime) * 50) * -1));
            }
            // Bank limit: full left input rolls +50 deg/s, and once roll is between 46 and 89 this
            // takes 50 back, so the bank holds near 45; the next check mirrors it between 271 and
            // 314.
            if ((!(UnityEngine.Input.GetAxis("Horizontal") >= 0) && (this.rotationz > 45 && this.rotationz < 90))) {
                this.transform.Rotate(0, 0, (UnityEngine.Time.deltaTime * -50));
            }
            if ((!(UnityEngine.Input.GetAxis("Horizontal") <= 0) && (this.rotationz < 315 && this.rotationz > 270))) {
                this.transform.Rotate(0, 0, (UnityEngine.Time.deltaTime * 50));
            }
            // Forward speed is speed/20 units per second, so 725 gives about 36.
            this.transform.Translate(0, 0, ((this.speed / 20) * UnityEngine.Time.deltaTime));
            this.rotationx = ((int)(this.transform.eulerAngles.x));
            this.rotationy = ((int)(this.transform.eulerAngles.y));
            this.rotationz = ((int)(this.transform.eulerAngles.z));
            this.positionx = this.transform.position.x;
            this.positiony = this.transform.position.y;
            this.positionz = this.transform.position.z;
            // With Horizontal not held, roll eases at 50 deg/s toward 0 from 1..89 and 271..359,
            // and toward 180 from 91..179 and 181..269; exactly 0, 90, 180 and 270 are left alone.
            if ((this.rotationz > 0 && (this.rotationz < 90 && (!(UnityEngine.Input.GetButton("Horizontal")))))) {
                this.transform.Rotate(0, 0, (UnityEngine.Time.deltaTime * -50));
            }
            if ((this.rotationz > 0 && (this.rotationz > 270 && (!(UnityEngine.Input.GetButton("Horizontal")))))) {
                this.transform.Rotate(0, 0, (UnityEngine.Time.deltaTime * 50));
            }
            if ((this.rotationz > 180 && (this.rotationz < 270 && (!(UnityEngine.Input.GetButton("Horizontal")))))) {
                this.transform.Rotate(0, 0, (UnityEngine.Time.deltaTime * -50));
            }
            if ((this.rotationz < 180 && (this.rotationz > 90 && (!(UnityEngine.Input.GetButton("Horizontal")))))) {
                this.transform.Rotate(0, 0, (UnityEngine.Time.deltaTime * 50));
            }
            // With Vertical not held, pitch eases back toward 0 at 50 deg/s from either side.
            if ((this.rotationx > 0 && (this.rotationx < 180 && (!(UnityEngine.Input.GetButton("Vertical")))))) {
                this.transform.Rotate((UnityEngine.Time.deltaTime * -50), 0, 0);
            }
            if ((this.rotationx > 0 && (this.rotationx > 180 && (!(UnityEngine.Input.GetButton("Vertical")))))) {
                this.transform.Rotate((UnityEngine.Time.deltaTime * 50), 0, 0);
            }
            // Speed gains 100 per second below 800, on the ground or not, and Fire2 takes away the
            // same amount in the same frame, so braking below 800 only holds speed; the brake
            // floor is 0 on the ground and 600 in the air.
            if ((global::groundtrigger.triggered == 1 && !(this.speed >= 800))) {
                this.speed += (UnityEngine.Time.deltaTime * 100);
            }
            if ((global::groundtrigger.triggered == 1 && (UnityEngine.Input.GetButton("Fire2") && !(this.speed <= 0)))) {
                this.speed -= (UnityEngine.Time.deltaTime * 100);
            }
            if ((global::groundtrigger.triggered == 0 && !(this.speed >= 800))) {
                this.speed += (UnityEngine.Time.deltaTime * 100);
            }
            if ((global::groundtrigger.triggered == 0 && (UnityEngine.Input.GetButton("Fire2") && !(this.speed <= 600)))) {
                this.speed -= (UnityEngine.Time.deltaTime * 100);
            }
            // With neither fire button held, speed between 596 and 699 gains another 100 per
            // second, and speed above 700 loses 100, cancelling the general gain; speed therefore
            // climbs to just over 700 and stays there.
            if ((!UnityEngine.Input.GetButton("Fire1") && (!UnityEngine.Input.GetButton("Fire2") && (!(this.speed <= 595) && !(this.speed >= 700))))) {
                this.speed += (UnityEngine.Time.deltaTime * 100);
            }
            if ((!UnityEngine.Input.GetButton("Fire1") && (!UnityEngine.Input.GetButton("Fire2") && (!(this.speed <= 595) && !(this.speed <= 700))))) {
                this.speed -= (UnityEngine.Time.deltaTime * 100);
            }
            // This uses uplift from the previous frame, because uplift is recomputed just after.
            this.transform.Translate(0, (this.uplift * (UnityEngine.Time.deltaTime / 10)), 0);
            this.uplift = -700 + this.speed;
            // On the ground, negative uplift is clamped to 0 so the plane does not sink through
            // it.
            if ((global::groundtrigger.triggered == 1 && !(this.uplift >= 0))) {
                this.uplift = 0;
            }
        } else {
            // The same steps as the first branch, with a zero horInput or verInput standing in for
            // an unheld button.
            if ((!(this.speed <= 595) && global::groundtrigger.triggered == 0)) {
                if ((!(this.transform.position.y >= 215))) {
                    this.transform.Rotate(((global::moveairplanenosoftrotate.verInput * UnityEngine.Time.deltaTime) * 100), 0, 0);
                } else {
                    if ((!(global::moveairplanenosoftrotate.verInput < 0))) {
                        this.transform.Rotate(((global::moveairplanenosoftrotate.verInput * UnityEngine.Time.deltaTime) * 100), 0, 0);
                    } else {
                        this.transform.Rotate(((0 * UnityEngine.Time.deltaTime) * 100), 0, 0);
                    }
                }
            }
            this.transform.Rotate(0, ((global::moveairplanenosoftrotate.horInput * UnityEngine.Time.deltaTime) * 100), 0, global::UnityEngine.Space.World);
            if ((global::groundtrigger.triggered == 0)) {
                this.transform.Rotate(0, 0, (((global::moveairplanenosoftrotate.horInput * UnityEngine.Time.deltaTime) * 50) * -1));
            }
            if ((!(global::moveairplanenosoftrotate.horInput >= 0) && (this.rotationz > 45 && this.rotationz < 90))) {
                this.transform.Rotate(0, 0, (UnityEngine.Time.deltaTime * -50));
            }
            if ((!(global::moveairplanenosoftrotate.horInput <= 0) && (this.rotationz < 315 && this.rotationz > 270))) {
                this.transform.Rotate(0, 0, (UnityEngine.Time.deltaTime * 50));
            }
            this.transform.Translate(0, 0, ((this.speed / 20) * UnityEngine.Time.deltaTime));
            this.rotationx = ((int)(this.transform.eulerAngles.x));
            this.rotationy = ((int)(this.transform.eulerAngles.y));
            this.rotationz = ((int)(this.transform.eulerAngles.z));
            this.positionx = this.transform.position.x;
            this.positiony = this.transform.position.y;
            this.positionz = this.transform.position.z;
            if ((this.rotationz > 0 && (this.rotationz < 90 && (global::moveairplanenosoftrotate.horInput == 0)))) {
                this.transform.Rotate(0, 0, (UnityEngine.Time.deltaTime * -50));
            }
            if ((this.rotationz > 0 && (this.rotationz > 270 && (global::moveairplanenosoftrotate.horInput == 0)))) {
                this.transform.Rotate(0, 0, (UnityEngine.Time.deltaTime * 50));
            }
            if ((this.rotationz > 180 && (this.rotationz < 270 && (global::moveairplanenosoftrotate.horInput == 0)))) {
                this.transform.Rotate(0, 0, (UnityEngine.Time.deltaTime * -50));
            }
            if ((this.rotationz < 180 && (this.rotationz > 90 && (global::moveairplanenosoftrotate.horInput == 0)))) {
                this.transform.Rotate(0, 0, (UnityEngine.Time.deltaTime * 50));
            }
            if ((this.rotationx > 0 && (this.rotationx < 180 && (global::moveairplanenosoftrotate.verInput == 0)))) {
                this.transform.Rotate((UnityEngine.Time.deltaTime * -50), 0, 0);
            }
            if ((this.rotationx > 0 && (this.rotationx > 180 && (global::moveairplanenosoftrotate.verInput == 0)))) {
                this.transform.Rotate((UnityEngine.Time.deltaTime * 50), 0, 0);
            }
            // Speed changes here at 240 per second instead of 100, brakeInput equal to 1 acts as
            // Fire2, and the settle toward just over 700 needs both accInput and brakeInput at 0.
            if ((global::groundtrigger.triggered == 1 && !(this.speed >= 800))) {
                this.speed += (UnityEngine.Time.deltaTime * 240);
            }
            if ((global::groundtrigger.triggered == 1 && (global::moveairplanenosoftrotate.brakeInput == 1 && !(this.speed <= 0)))) {
                this.speed -= (UnityEngine.Time.deltaTime * 240);
            }
            if ((global::groundtrigger.triggered == 0 && !(this.speed >= 800))) {
                this.speed += (UnityEngine.Time.deltaTime * 240);
            }
            if ((global::groundtrigger.triggered == 0 && (global::moveairplanenosoftrotate.brakeInput == 1 && !(this.speed <= 600)))) {
                this.speed -= (UnityEngine.Time.deltaTime * 240);
            }
            if ((global::moveairplanenosoftrotate.accInput == 0 && (global::moveairplanenosoftrotate.brakeInput == 0 && (!(this.speed <= 595) && !(this.speed >= 700))))) {
                this.speed += (UnityEngine.Time.deltaTime * 240);
            }
            if ((global::moveairplanenosoftrotate.accInput == 0 && (global::moveairplanenosoftrotate.brakeInput == 0 && (!(this.speed <= 595) && !(this.speed <= 700))))) {
                this.speed -= (UnityEngine.Time.deltaTime * 240);
            }
            // Drift again uses last frame's uplift before uplift is recomputed and clamped on the
            // ground.
            this.transform.Translate(0, (this.uplift * (UnityEngine.Time.deltaTime / 10)), 0);
            this.uplift = -700 + this.speed;
            if ((global::groundtrigger.triggered == 1 && !(this.uplift >= 0))) {
                this.uplift = 0;
            }
        }
    }
}
