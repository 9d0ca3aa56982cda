/*
 * Starts a Fanfaronner action on the shared VariableJeu state and, when that is allowed, hands the
 * turn to the other player through GestionJeu.
 */
using UnityEngine;

public class BtnFanfaronner : MonoBehaviour
{
    public GameObject jeu;
    public GameObject enleverBouton;
    /// <summary>
    /// This object must carry a GestionJeu component, because ChangerJoueur is called on it.
    /// </summary>
    public GameObject gestionJeu;

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Performs the same full reset as the other action buttons, then enables the mode only if a
    /// hidden stone exists.
    /// </summary>
    public void ActiverBoutonFanfaronner()
    {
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
        jeu.GetComponent<VariableJeu>().fanfaronnerActiver = false;
        jeu.GetComponent<VariableJeu>().fanfaronnerActiver1fois = false;
        jeu.GetComponent<VariableJeu>().volerActiver = false;
        jeu.GetComponent<VariableJeu>().croireActiver = false;
        jeu.GetComponent<VariableJeu>().prouverActiver = false;
        jeu.GetComponent<VariableJeu>().prouverActiverUneFois = false;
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
        // When the condition holds, both fanfaronner flags are set and ChangerJoueur flips
        // GestionJeu.joueur, so the opponent's materials are shown from the next Update on.
        // Example: with AuMoinsUnePierreCacher false, nothing is enabled, joueur keeps its value
        // and all modes are simply cleared.
        if (jeu.GetComponent<VariableJeu>().AuMoinsUnePierreCacher)
        {
            jeu.GetComponent<VariableJeu>().fanfaronnerActiver = true;
            jeu.GetComponent<VariableJeu>().fanfaronnerActiver1fois = true;
            gestionJeu.GetComponent<GestionJeu>().ChangerJoueur();
        }
    }
}
