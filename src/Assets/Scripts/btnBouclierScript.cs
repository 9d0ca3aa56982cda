/*
 * Marks a defy choice and records "PierreBouclier" on the VariableJeu found on jeu or its
 * children.
 */
using UnityEngine;
using UnityEngine.UI;

public class btnBouclierScript : MonoBehaviour
{
    public GameObject jeu;
    public void btnChoisiBouclier()
    {
        jeu.GetComponentInChildren<VariableJeu>().choixDef = true;
        jeu.GetComponentInChildren<VariableJeu>().choixDefier = "PierreBouclier";
    }
}
