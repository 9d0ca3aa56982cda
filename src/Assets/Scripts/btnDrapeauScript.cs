/*
 * Marks a defy choice and records "PierreDrapeau" on the VariableJeu found on jeu or its children.
 */
using UnityEngine;
using UnityEngine.UI;

public class btnDrapeauScript : MonoBehaviour
{
    public GameObject jeu;
    public void btnChoisiDrapeau()
    {
        jeu.GetComponentInChildren<VariableJeu>().choixDef = true;
        jeu.GetComponentInChildren<VariableJeu>().choixDefier = "PierreDrapeau";
    }
}
