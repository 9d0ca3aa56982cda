/*
 * Marks a defy choice and records "PierreBalance" on the VariableJeu found on jeu or its children.
 */
using UnityEngine;
using UnityEngine.UI;

public class btnBalanceScript : MonoBehaviour
{
    public GameObject jeu;
    public void btnChoisiBalance()
    {
        jeu.GetComponentInChildren<VariableJeu>().choixDef = true;
        jeu.GetComponentInChildren<VariableJeu>().choixDefier = "PierreBalance";
    }
}
