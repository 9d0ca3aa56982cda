/*
 * Marks a defy choice and records "PierreChevalier" on the VariableJeu found on jeu or its
 * children.
 */
using UnityEngine;
using UnityEngine.UI;

public class btnChevalierScript : MonoBehaviour
{
    public GameObject jeu;
    public void btnChoisiChevalier()
    {
        jeu.GetComponentInChildren<VariableJeu>().choixDef = true;
        jeu.GetComponentInChildren<VariableJeu>().choixDefier = "PierreChevalier";
    }
}
