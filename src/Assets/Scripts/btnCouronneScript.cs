/*
 * Marks a defy choice and records "PierreCouronne" on the VariableJeu found on jeu or its
 * children.
 */
using UnityEngine;
using UnityEngine.UI;

public class btnCouronneScript : MonoBehaviour
{
    public GameObject jeu;
    public void btnChoisiCouronne()
    {
        jeu.GetComponentInChildren<VariableJeu>().choixDef = true;
        jeu.GetComponentInChildren<VariableJeu>().choixDefier = "PierreCouronne";
    }
}
