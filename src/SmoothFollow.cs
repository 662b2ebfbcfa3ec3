/// <summary>
/// Each frame, after other updates, puts this object behind the target at a fixed horizontal
/// distance and eases its yaw and height toward the target's, so turns and climbs are followed with
/// lag, then faces the target.
/// </summary>
[System.Serializable]
public class SmoothFollow : UnityEngine.MonoBehaviour {
    public global::UnityEngine.Transform target;
    public float distance;
    public float height;
    public float heightDamping;
    public float rotationDamping;
    public SmoothFollow() {
        this.distance = 10;
        this.height = 5;
        this.heightDamping = 2;
        this.rotationDamping = 3;
    }
    public virtual void LateUpdate() {
        // With no target assigned, the object tagged playercar becomes the target.
        if ((!this.target)) {
            this.target = UnityEngine.GameObject.FindGameObjectWithTag("playercar").transform;
        }
        float wantedRotationAngle = this.target.eulerAngles.y;
        float wantedHeight = (this.target.position.y + this.height);
        float currentRotationAngle = this.transform.eulerAngles.y;
        float currentHeight = this.transform.position.y;
        // Damping times deltaTime is the fraction of the gap closed per frame: rotationDamping 3
        // at 60 fps closes 5% of the yaw gap each frame.
        currentRotationAngle = UnityEngine.Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, (this.rotationDamping * UnityEngine.Time.deltaTime));
        currentHeight = UnityEngine.Mathf.Lerp(currentHeight, wantedHeight, (this.heightDamping * UnityEngine.Time.deltaTime));
        global::UnityEngine.Quaternion currentRotation = UnityEngine.Quaternion.Euler(0, currentRotationAngle, 0);
        this.transform.position = this.target.position;
        // The position starts at the target and is pulled back along the eased yaw only, so the
        // target's pitch and roll do not move the follower; height is then replaced separately.
        this.transform.position = (this.transform.position - ((currentRotation * UnityEngine.Vector3.forward) * this.distance));
        global::UnityEngine.Vector3 newPosition = this.transform.position;
        newPosition.y = currentHeight;
        this.transform.position = newPosition;
        this.transform.LookAt(this.target);
    }
}
