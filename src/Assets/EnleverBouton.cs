/*
 * Shows and hides the game's button objects in fixed groups: the main action buttons, the end-turn
 * button, the seven piece-choice buttons and the three reply buttons Voler, Prouver and Croire.
 * Start hides every listed button except btnPlacer. Other scripts hold a GameObject that carries
 * this component and call these methods on it. For example, GestionJeu shows the main actions
 * while tour equals 3 and hides every group once a player wins.
 */
using UnityEngine;

public class EnleverBouton : MonoBehaviour
{
    public GameObject btnCacher;
    public GameObject btnPlacer;
    public GameObject btnRegarder;
    public GameObject btnDefier;
    public GameObject btnIntervertir;
    public GameObject btnFanfaronner;
    public GameObject btnVoler;
    public GameObject btnProuver;
    public GameObject btnCroire;
    public GameObject btnFinirTour;

    public GameObject btnBouclier;
    public GameObject btnCouronne;
    public GameObject btnChevalier;
    public GameObject btnBalance;
    public GameObject btnDrapeau;
    public GameObject btnEpee;
    public GameObject btnMarteau;
    // Start is called before the first frame update
    void Start()
    {
        // btnPlacer is missing from this list, so it keeps whatever active state the scene gives
        // it.
        btnVoler.SetActive(false);
        btnProuver.SetActive(false);
        btnCroire.SetActive(false);
        btnCacher.SetActive(false);
        btnRegarder.SetActive(false);
        btnDefier.SetActive(false);
        btnIntervertir.SetActive(false);
        btnFanfaronner.SetActive(false);
        btnFinirTour.SetActive(false);
        btnBouclier.SetActive(false);
        btnCouronne.SetActive(false);
        btnChevalier.SetActive(false);
        btnBalance.SetActive(false);
        btnDrapeau.SetActive(false);
        btnEpee.SetActive(false);
        btnMarteau.SetActive(false);
    }


    /// <summary>
    /// Shows the six main action buttons; unlike EnleverToutBouton, it does not touch btnFinirTour.
    /// </summary>
    public void AfficherToutBouton()
    {
        btnCacher.SetActive(true);
        btnPlacer.SetActive(true);
        btnRegarder.SetActive(true);
        btnDefier.SetActive(true);
        btnIntervertir.SetActive(true);
        btnFanfaronner.SetActive(true);
    }
    /// <summary>
    /// Hides the six main actions and btnFinirTour, but leaves the piece and reply buttons as they
    /// are.
    /// </summary>
    public void EnleverToutBouton()
    {
        btnCacher.SetActive(false);
        btnPlacer.SetActive(false);
        btnRegarder.SetActive(false);
        btnDefier.SetActive(false);
        btnIntervertir.SetActive(false);
        btnFanfaronner.SetActive(false);
        btnFinirTour.SetActive(false);
    }
    public void AfficherBoutonPiece()
    {
        btnBouclier.SetActive(true);
        btnCouronne.SetActive(true);
        btnChevalier.SetActive(true);
        btnBalance.SetActive(true);
        btnDrapeau.SetActive(true);
        btnEpee.SetActive(true);
        btnMarteau.SetActive(true);
    }
    public void EnleverBoutonPiece()
    {
        btnBouclier.SetActive(false);
        btnCouronne.SetActive(false);
        btnChevalier.SetActive(false);
        btnBalance.SetActive(false);
        btnDrapeau.SetActive(false);
        btnEpee.SetActive(false);
        btnMarteau.SetActive(false);
    }
    public void AfficherBoutonCroire_Prouver()
    {
        btnProuver.SetActive(true);
        btnCroire.SetActive(true);
    }
    public void AfficherBoutonVoler()
    {
        btnVoler.SetActive(true);
    }
    /// <summary>
    /// Despite its name, it hides the three reply buttons Voler, Prouver and Croire, and leaves
    /// btnFanfaronner as it is.
    /// </summary>
    public void EnleverBoutonFanfaronner()
    {
        btnVoler.SetActive(false);
        btnProuver.SetActive(false);
        btnCroire.SetActive(false);
    }
    /// <summary>
    /// Hides every main action except btnRegarder; btnFinirTour and the piece and reply groups are
    /// untouched.
    /// </summary>
    public void EnleverBoutonPourRegarder()
    {
        btnCacher.SetActive(false);
        btnPlacer.SetActive(false);
        btnDefier.SetActive(false);
        btnIntervertir.SetActive(false);
        btnFanfaronner.SetActive(false);
    }
}
