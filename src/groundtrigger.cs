/// <summary>
/// Sets a shared static flag to 1 when a collider enters this trigger and to 0 when one leaves.
/// </summary>
[System.Serializable]
public class groundtrigger : UnityEngine.MonoBehaviour {
    public static int triggered;
    public virtual void OnTriggerEnter(global::UnityEngine.Collider other) {
        groundtrigger.triggered = 1;
    }
    public virtual void OnTriggerExit(global::UnityEngine.Collider other) {
        groundtrigger.triggered = 0;
    }
}
