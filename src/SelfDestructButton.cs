/// <summary>
/// On first contact, presses the button, shows both screens and counts down from 10 to 0 one second
/// at a time, then switches on the explosion objects. Update mirrors timeLeft onto both countdown
/// displays every frame, so the coroutine only has to change that one field.
/// </summary>
[System.Serializable]
public class SelfDestructButton : UnityEngine.MonoBehaviour {
    public UnityEngine.GameObject explossion;
    public UnityEngine.GameObject explossionDamage;
    public float timeLeft;
    public UnityEngine.GameObject countDown1;
    public UnityEngine.GameObject countDown2;
    public UnityEngine.GameObject screen1;
    public UnityEngine.GameObject screen2;
    public bool Pressed;
    public SelfDestructButton() {
        this.timeLeft = 10f;
    }
    public virtual System.Collections.IEnumerator OnCollisionEnter(UnityEngine.Collision other) {
        // Pressed is never reset, so later collisions do nothing and only one countdown ever runs.
        if (this.Pressed == false) {
            this.Pressed = true;
            // Speed is set to 1 so the press animation plays forward from the start.
            this.animation["PressButton"].speed = 1;
            this.animation.Play();
            this.screen1.SetActive(true);
            this.screen2.SetActive(true);
            // The displayed number drops by one each second, from 10 to 0, over ten seconds.
            yield return new UnityEngine.WaitForSeconds(1);
            this.timeLeft = 9;
            yield return new UnityEngine.WaitForSeconds(1);
            this.timeLeft = 8;
            yield return new UnityEngine.WaitForSeconds(1);
            this.timeLeft = 7;
            yield return new UnityEngine.WaitForSeconds(1);
            this.timeLeft = 6;
            yield return new UnityEngine.WaitForSeconds(1);
            this.timeLeft = 5;
            yield return new UnityEngine.WaitForSeconds(1);
            this.timeLeft = 4;
            yield return new UnityEngine.WaitForSeconds(1);
            this.timeLeft = 3;
            yield return new UnityEngine.WaitForSeconds(1);
            this.timeLeft = 2;
            yield return new UnityEngine.WaitForSeconds(1);
            this.timeLeft = 1;
            yield return new UnityEngine.WaitForSeconds(1);
            this.timeLeft = 0;
            // A further second at 0 means the explosion comes 11 s after the press.
            yield return new UnityEngine.WaitForSeconds(1);
            this.explossion.SetActive(true);
            // Both objects switch on together, so the visual blast and its damage start in the
            // same frame.
            this.explossionDamage.SetActive(true);
        }
    }
    public virtual void Update() {
        ((UnityEngine.TextMesh)this.countDown1.GetComponent(typeof(UnityEngine.TextMesh))).text = "" + this.timeLeft;
        ((UnityEngine.TextMesh)this.countDown2.GetComponent(typeof(UnityEngine.TextMesh))).text = "" + this.timeLeft;
    }
    public virtual void Main() {
    }
}
