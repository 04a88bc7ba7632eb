/*
 * Turns its transform every frame by Speed, read as degrees per second, in the mode set by Type.
 * RotateAndStop and InverseAndStop pause and resume through chained Invoke calls, each of which
 * schedules the next. The first three modes multiply the Y turn by GameManager.coolDownSpeed, and
 * SineRoation does nothing.
 */
using UnityEngine;

public enum RoataionType
{
    JustRotation, RotateAndStop, InverseAndStop, SineRoation, randdomSpeed
}
public class RotateScript : MonoBehaviour {
    public RoataionType Type;
    public Vector3 Speed;
    private bool Rot;
    public int dir=1;
    // Use this for initialization
    void Start () {
        switch (Type){
            case RoataionType.RotateAndStop:
                Rot = true;
                // Stop and Play call each other, each after a random 0 to 2 s, so the object spins
                // and pauses in turn with no end.
                Invoke("Stop", Random.Range(0,2.0f));
                break;
            case RoataionType.randdomSpeed:
                // Picks a new Y speed of 20 to 79 every second; Update turns by it.
                InvokeRepeating("Rand", 1, 1);
                break;
            case RoataionType.InverseAndStop:
                // Rot starts false, so the object stays still until Play1 runs. After that, each
                // cycle spins for 3 to 3.5 s, stops for 0.3 to 0.5 s and flips dir.
                Invoke("Stop1", Random.Range(0,2.0f));
                break;
            case RoataionType.SineRoation:
                break;
        }
    }
	void Rand() {
		Speed = new Vector3(0, Random.Range(20, 80), 0);

	}
    // Update is called once per frame
    void Update () {
        switch (Type){
            case RoataionType.JustRotation:
                transform.Rotate(Time.deltaTime * Speed.x,Time.deltaTime * Speed.y*GameManager.coolDownSpeed,Time.deltaTime * Speed.z);
                break;
            case RoataionType.RotateAndStop:
                if (Rot){
                    transform.Rotate(Time.deltaTime * Speed.x,Time.deltaTime * Speed.y*GameManager.coolDownSpeed,Time.deltaTime * Speed.z);
                }
                break;
            case RoataionType.InverseAndStop:
                if (Rot){
                    // The Y speed ignores Speed.y: it is a fresh integer from 20 to 79 each frame,
                    // since Random.Range with ints excludes the maximum, signed by dir.
                    transform.Rotate(Time.deltaTime * Speed.x,Time.deltaTime * Random.Range(20,80) * dir*GameManager.coolDownSpeed,Time.deltaTime * Speed.z);
                }
                break;
            case RoataionType.randdomSpeed:
                // Unlike the modes above, this one is not scaled by coolDownSpeed.
                transform.Rotate(Time.deltaTime * Speed.x,Time.deltaTime * Speed.y,Time.deltaTime * Speed.z);
                break;
            case RoataionType.SineRoation:
                break;
        }
	}
    void Stop(){
        Rot = false;
        Invoke("Play",Random.Range(0,2.0f));
    }
    void Play(){
        Rot = true;
        Invoke("Stop",Random.Range(0,2.0f));
    }
    void Stop1(){
        Rot = false;
        dir = -dir;
        Invoke("Play1",Random.Range(0.3f,0.5f));
    }
    void Play1(){
        Rot = true;
        Invoke("Stop1",Random.Range(3.0f,3.5f));
    }

}
