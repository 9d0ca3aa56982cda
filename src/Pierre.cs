/*
 * Animates one stone. Each frame it turns toward a target rotation and moves laPierre toward a
 * target position, while the public methods only change those targets.
 */
using UnityEngine;

public class Pierre : MonoBehaviour
{
    public GameObject laPierre;
    public bool sens;
    Quaternion q;
    int x;
    public float speed;
    public float speed2;
    public Vector3 position2;

    void Start()
    {
        sens= true;
        speed = 1.0f;
        speed2 = 0.5f;
        position2 = transform.position;
    }

    public void Deplacer(Vector3 pos)
    {
        speed2 = 0.5f;
        position2 = pos;
    }

    public void Intervertir(Vector3 pos)
    {
        speed2 = 0.25f;
        position2 = pos;
    }

    public void Agrandir(int valeur){
        // Only x and z grow. Example: valeur 2 gives the CorpCylindre child a scale of (8, 0.5,
        // 8), and ResetTaille restores (6, 0.5, 6).
        Vector3 v = new Vector3(6 + valeur, 0.5f, 6+ valeur);
        laPierre.transform.Find("CorpCylindre").localScale = v;
    }

    public void ResetTaille(){
        Vector3 v = new Vector3(6, 0.5f, 6);
        laPierre.transform.Find("CorpCylindre").localScale = v;
    }

    public void Retourner(){
        if(sens){
            sens = false;
        }else{
            sens = true;
        }
        print("flip !");
        // x alternates between 0 and 180, so each call turns the stone half a turn around the X
        // axis.
        x = (x + 180)%360;
        q = Quaternion.Euler(x,0,0);
    }

    void Update()
    {
        // Steps are taken per frame and are not scaled by time. At speed 1 a half turn takes 180
        // frames, and Intervertir's step of 0.25 moves the stone slower than Deplacer's step of
        // 0.5.
        transform.rotation = Quaternion.RotateTowards(transform.rotation, q, speed);
         laPierre.transform.position = Vector3.MoveTowards(laPierre.transform.position, position2,speed2);
    }
}
