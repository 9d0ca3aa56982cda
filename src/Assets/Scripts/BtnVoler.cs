/*
 * Switches the game into a "voler" mode on the VariableJeu component of the linked jeu object. It
 * turns off each of the other action modes it touches, drops any pending stone or slot selection,
 * calls DesactiverNumero, and only then sets volerActiver.
 */
using UnityEngine;

public class BtnVoler : MonoBehaviour
{
    /// <summary>
    /// The linked object must carry a VariableJeu component; if it is missing, GetComponent returns
    /// null and the reset below throws on its first access.
    /// </summary>
    public GameObject jeu;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ActiverBoutonVoler()
    {
        // Each flag is cleared before the new mode is set, so no other action's waiting state
        // carries over.
        jeu.GetComponent<VariableJeu>().placerActiver = false;
        jeu.GetComponent<VariableJeu>().positionTab = -1;
        jeu.GetComponent<VariableJeu>().cacherActiver = false;
        jeu.GetComponent<VariableJeu>().regarderActiver = false;
        jeu.GetComponent<VariableJeu>().RegarderPlusieurFoisPremierFois = false;
        jeu.GetComponent<VariableJeu>().choixDef = false;
        jeu.GetComponent<VariableJeu>().choixDefier = "";
        jeu.GetComponent<VariableJeu>().defierActiver = false;
        jeu.GetComponent<VariableJeu>().tourAChangerDefier = false;
        jeu.GetComponent<VariableJeu>().intervertirActiver = false;
        jeu.GetComponent<VariableJeu>().finTourActiver = false;
        jeu.GetComponent<VariableJeu>().attentePierre1 = false;
        jeu.GetComponent<VariableJeu>().pierreEstSelectionner1 = false;
        jeu.GetComponent<VariableJeu>().pierreSelectionner1 = null;
        jeu.GetComponent<VariableJeu>().attentePierre2 = false;
        jeu.GetComponent<VariableJeu>().pierreEstSelectionner2 = false;
        jeu.GetComponent<VariableJeu>().pierreSelectionner2 = null;
        jeu.GetComponent<VariableJeu>().EmplacementEstSelectionner = false;
        jeu.GetComponent<VariableJeu>().attenteEmplacement = false;
        jeu.GetComponent<VariableJeu>().emplacementSelectionner = null;
        jeu.GetComponent<VariableJeu>().DesactiverNumero();
        // Set last, after all the resets above, so volerActiver is the only mode flag this method
        // leaves true.
        jeu.GetComponent<VariableJeu>().volerActiver = true;
    }
}
