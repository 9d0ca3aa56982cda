using UnityEngine;

public class btnFinTour : MonoBehaviour
{
    public GameObject jeu;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Only raises finTourActiver; no other mode flag or selection is cleared.
    /// </summary>
    public void ActiverFinTour()
    {
        jeu.GetComponent<VariableJeu>().finTourActiver = true;
    }
}
