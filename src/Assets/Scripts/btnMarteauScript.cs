/*
 * Marks a defy choice and records "PierreMarteau" on the VariableJeu found on jeu or its children.
 */
using UnityEngine;
using UnityEngine.UI;

public class btnMarteauScript : MonoBehaviour
{
    public GameObject jeu;
    public void btnChoisiMarteau()
    {
        jeu.GetComponentInChildren<VariableJeu>().choixDef = true;
        jeu.GetComponentInChildren<VariableJeu>().choixDefier = "PierreMarteau";
    }
}
