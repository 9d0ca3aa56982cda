/*
 * Tracks the state of a two-player match and turns it into visuals on every frame: the active
 * player, each player's points, and the stones that mark those points. Update polls the shared
 * fields every frame instead of reacting to events, so other scripts only need to change joueur,
 * pointJ1, pointJ2 or tour. Reaching 3 points ends the game: the buttons are hidden through
 * EnleverBouton, every hidden stone on the board is flipped, and after two real-time seconds the
 * winner's image and the quit button appear. Gagner and ChangerJoueur are the entry points the
 * button scripts call.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GestionJeu : MonoBehaviour
{
    public GameObject jeu;
    public int cptNbPierreCacher;
    public GameObject[] tab;
    /// <summary>
    /// False means player 1 is active and true means player 2, which is how both the material
    /// choice in Update and Gagner read it.
    /// </summary>
    public bool joueur;
    public int tour;
    public int pointJ1;
    public int pointJ2;
    public GameObject EnleverBouton;

    public GameObject FondPiece;
    public GameObject FondInterface;
    //Position des pierres//
    public GameObject Pierre1_J1;
    public GameObject Pierre2_J1;
    public GameObject Pierre3_J1;
    public GameObject Pierre1_J2;
    public GameObject Pierre2_J2;
    public GameObject Pierre3_J2;

    //posistion des material////
    public Material PositionPieceJ1; //material a mettre a la position default
    public Material PositionPieceJ2; //material a mettre joueur 2
    public Material PositionBoutonJ1;
    public Material PositionBoutonJ2;

    public GameObject btnQuitter;
    public GameObject ImageVictoireJ1;
    public GameObject ImageVictoireJ2;

    void Start()
    {
        // Holds the hidden stones that AfficherPierreFin collects, up to seven of them.
        tab = new GameObject[7];
        cptNbPierreCacher = 0;
        btnQuitter.SetActive(false);
        ImageVictoireJ1.SetActive(false);
        ImageVictoireJ2.SetActive(false);

        Pierre1_J1.SetActive(false);
        Pierre2_J1.SetActive(false);
        Pierre3_J1.SetActive(false);

        Pierre1_J2.SetActive(false);
        Pierre2_J2.SetActive(false);
        Pierre3_J2.SetActive(false);

        joueur = false;
        pointJ1 = 0;
        pointJ2 = 0;
        tour = 0;

    }

    // Update is called once per frame
    void Update()
    {
        // This is checked every frame, so the main actions are shown again on each frame for as
        // long as tour stays at 3.
        if (tour == 3)
        {
            this.EnleverBouton.GetComponent<EnleverBouton>().AfficherToutBouton();
        }

        if (joueur)
        {
            FondPiece.GetComponent<MeshRenderer>().material = PositionPieceJ2;
            FondInterface.GetComponent<MeshRenderer>().material = PositionBoutonJ2;
        }
        if (!joueur)
        {
            FondPiece.GetComponent<MeshRenderer>().material = PositionPieceJ1;
            FondInterface.GetComponent<MeshRenderer>().material = PositionBoutonJ1;
        }

        // Raising the count to 4 at the end of this block makes it run on a single frame only, and
        // the later ==2 and ==1 checks stop matching as well. Example: Gagner sets pointJ1 to 3;
        // on the next Update the buttons are hidden, the hidden stones are flipped, all three J1
        // stones are shown and pointJ1 is left at 4.
        if (pointJ1 == 3)
        {
            this.EnleverBouton.GetComponent<EnleverBouton>().EnleverToutBouton();
            this.EnleverBouton.GetComponent<EnleverBouton>().EnleverBoutonPiece();
            this.EnleverBouton.GetComponent<EnleverBouton>().EnleverBoutonFanfaronner();
            StartCoroutine(CoroutineJoueur1());
            AfficherPierreFin();

            Pierre3_J1.SetActive(true);
            Pierre2_J1.SetActive(true);
            Pierre1_J1.SetActive(true);

            pointJ1 += 1;
        }
        if (pointJ2 == 3)
        {
            this.EnleverBouton.GetComponent<EnleverBouton>().EnleverToutBouton();
            this.EnleverBouton.GetComponent<EnleverBouton>().EnleverBoutonPiece();
            this.EnleverBouton.GetComponent<EnleverBouton>().EnleverBoutonFanfaronner();
            StartCoroutine(CoroutineJoueur2());
            AfficherPierreFin();

            Pierre3_J2.SetActive(true);
            Pierre2_J2.SetActive(true);
            Pierre1_J2.SetActive(true);

            pointJ2 += 1;
        }
        // Stones build up as points grow: at 1 point Pierre1 appears, and at 2 points Pierre2 is
        // added, while Pierre1 stays active if it was shown on an earlier frame.
        if (pointJ1 == 2)
        {
            Pierre2_J1.SetActive(true);
        }
        if (pointJ2 == 2)
        {
            Pierre2_J2.SetActive(true);
        }
        if (pointJ1 == 1)
        {
            Pierre1_J1.SetActive(true);
        }
        if (pointJ2 == 1)
        {
            Pierre1_J2.SetActive(true);
        }
    }

    public void ChangerJoueur()
    {
        if (joueur)
        {
            joueur = false;
        }
        else
        {
            joueur = true;
        }
    }
    /// <summary>
    /// Gives an immediate win to whichever player joueur marks as active by setting that player's
    /// points straight to 3; Update does the rest on its next frame.
    /// </summary>
    public void Gagner()
    {
        if (joueur)
        {
            pointJ2 = 3;
        }
        else
        {
            pointJ1 = 3;
        }
    }

    /// <summary>
    /// WaitForSecondsRealtime counts unscaled time, so the two-second delay holds even if
    /// Time.timeScale is changed.
    /// </summary>
    public IEnumerator CoroutineJoueur1()
    {
        yield return new WaitForSecondsRealtime(2);
        btnQuitter.SetActive(true);
        ImageVictoireJ1.SetActive(true);
    }

    public IEnumerator CoroutineJoueur2()
    {
        yield return new WaitForSecondsRealtime(2);
        btnQuitter.SetActive(true);
        ImageVictoireJ2.SetActive(true);
    }

    /// <summary>
    /// Collects each line object whose name starts with 'P' and that
    /// VariableJeu.pierreCacherQuestion accepts. The objects are stored in tab starting at index
    /// cptNbPierreCacher, and then each collected one is flipped with Pierre.Retourner.
    /// </summary>
    public void AfficherPierreFin()
    {
        foreach (var i in jeu.GetComponent<VariableJeu>().tabLigne)
        {
            if (i.transform.name[0] == 'P' && jeu.GetComponent<VariableJeu>().pierreCacherQuestion(i))
            {
                tab[cptNbPierreCacher] = i;
                cptNbPierreCacher += 1;
            }
        }
        for (int j = 0; j < cptNbPierreCacher; j++)
        {
            tab[j].GetComponent<Pierre>().Retourner();
        }
    }
}
