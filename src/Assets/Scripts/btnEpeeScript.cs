/*
 * Marks a defy choice and records "PierreEpee" on the VariableJeu found on jeu or its children.
 */
using UnityEngine;
using UnityEngine.UI;

public class btnEpeeScript : MonoBehaviour
{
    public GameObject jeu;
    public void btnChoisiEpee()
    {
        jeu.GetComponentInChildren<VariableJeu>().choixDef = true;
        jeu.GetComponentInChildren<VariableJeu>().choixDefier = "PierreEpee";
    }
}
