/*
 * Runs a two-player stone game on a row of seven slots. Each frame Update polls six action
 * handlers (place, hide, look, swap, boast, challenge), and each one does nothing unless its
 * "Activer" flag is up. OnMouseDown picks a raycast from the active action and the selection
 * state; the raycast stores the hit stone or slot and raises an "attente" flag, which the handler
 * acts on in a later frame. The handlers share tabLigne, the selection fields and the per-player
 * multi-look flags. A finished action usually increments GestionJeu.tour, clears the acting
 * player's multi-look flag, calls ChangerJoueur and resets the selection, and coroutines restore
 * buttons or stones after a delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the whole game state in public fields. Nothing in this class sets any of the action flags
/// (placerActiver, cacherActiver, regarderActiver and the rest) to true; it only lowers them once
/// the action completes or its step is consumed.
/// </summary>
public class VariableJeu : MonoBehaviour
{

    /// <summary>
    /// Entry i is the stone standing in slot i, or the object named after i that Start creates for
    /// a free slot; every lookup compares transform.name rather than references.
    /// </summary>
    public GameObject[] tabLigne;
    /// <summary>
    /// The seven stones. Deselectioner resets each of them, so the order has no effect.
    /// </summary>
    public GameObject[] tabPierre;
    /// <summary>
    /// Slot markers by index 0..6, in the same order that RaycastEmplacement uses for positionTab.
    /// </summary>
    public GameObject[] tabEmplacement;
    /// <summary>
    /// Filled by the first prouver pass with the hidden stones in row order; cptNbPierreCacher
    /// tracks its last index.
    /// </summary>
    public GameObject[] tabFanfaronner;

    /// <summary>
    /// Stone objects that the raycasts match against by world position.
    /// </summary>
    public GameObject pierreBouclier;
    public GameObject pierreEpee;
    public GameObject pierreChevalier;
    public GameObject pierreDrapeau;
    public GameObject pierreCouronne;
    public GameObject pierreMarteau;
    public GameObject pierreBalance;

    /// <summary>
    /// Slot markers. Start hides them, ActiverNumero shows them while a placement waits for a slot,
    /// and RaycastEmplacement maps emp1..emp7 to positionTab 0..6.
    /// </summary>
    public GameObject emp1;
    public GameObject emp2;
    public GameObject emp3;
    public GameObject emp4;
    public GameObject emp5;
    public GameObject emp6;
    public GameObject emp7;

    /// <summary>
    /// Object whose EnleverBouton component hides and shows the action buttons.
    /// </summary>
    public GameObject enleverBoutonScript;
    /// <summary>
    /// Object whose GestionJeu component supplies tour, joueur, pointJ1, pointJ2, ChangerJoueur and
    /// Gagner.
    /// </summary>
    public GameObject gestionJeu;

    //bool action
    public bool cacherActiver;
    public bool placerActiver;

    /// <summary>
    /// Slot index 0..6 of the last slot clicked; set to -1 after a placement.
    /// </summary>
    public int positionTab;

    //regarder
    public bool regarderActiver;
    /// <summary>
    /// The J1 flag applies when GestionJeu.joueur is false and the J2 flag when it is true; either
    /// one gives that player up to three looks in one turn. PremierFois lets the
    /// EnleverBoutonPourRegarder call in Regarder happen only once.
    /// </summary>
    public bool RegarderPlusieurFoisPremierFois;
    public bool RegarderPlusieurFoisJ1;
    public bool RegarderPlusieurFoisJ2;
    /// <summary>
    /// Looks already taken in the current multi-look turn; the look that starts while it is 2 ends
    /// the turn and sets it back to 0.
    /// </summary>
    public int cptNbRegarder;

    //intervertir
    public bool intervertirActiver;

    //FanfaronnerBool
    public bool fanfaronnerActiver;
    /// <summary>
    /// Lets the button setup at the start of a boast run in a single frame.
    /// </summary>
    public bool fanfaronnerActiver1fois;
    /// <summary>
    /// After the first prouver pass, the count of hidden stones minus one, which is the last valid
    /// index in tabFanfaronner.
    /// </summary>
    private int cptNbPierreCacher;
    /// <summary>
    /// Index in tabFanfaronner of the stone that is currently being proven.
    /// </summary>
    private int cptFanfaronner;

    public bool croireActiver;

    //defier
    public bool defierActiver;
    /// <summary>
    /// Name of the stone guessed by the player. It is compared with transform.name, and the empty
    /// string means no guess has been made yet.
    /// </summary>
    public string choixDefier;
    /// <summary>
    /// Defier compares the guess only once this is true.
    /// </summary>
    public bool choixDef;
    /// <summary>
    /// Makes Defier switch players only once, in the frame where the challenged stone is accepted.
    /// </summary>
    public bool tourAChangerDefier;

    public bool prouverActiver;
    /// <summary>
    /// True while tabFanfaronner still has to be built; the prouver branch clears it after that
    /// single pass.
    /// </summary>
    public bool prouverActiverUneFois;

    public bool volerActiver;
    /// <summary>
    /// Records that voler was used during this boast, which sends croire to the branch that also
    /// calls ChangerJoueur.
    /// </summary>
    public bool volerUtiliser;

    public bool finTourActiver;

    //Attentes
    public bool attentePierre1;
    /// <summary>
    /// A raycast raises attente when a click hits a stone. A handler sets EstSelectionner once it
    /// accepts that stone, and the stone is kept in pierreSelectionner1.
    /// </summary>
    public bool pierreEstSelectionner1;
    public GameObject pierreSelectionner1;

    /// <summary>
    /// Second selection, used only by Intervertir.
    /// </summary>
    public bool attentePierre2;
    public bool pierreEstSelectionner2;
    public GameObject pierreSelectionner2;

    /// <summary>
    /// Raised by RaycastEmplacement; Placer consumes it together with positionTab.
    /// </summary>
    public bool attenteEmplacement;
    public bool EmplacementEstSelectionner;
    public GameObject emplacementSelectionner;

    //autre
    public bool AuMoinsUnePierreCacher;

    // Start is called before the first frame update
    void Start()
    {
        // Each free slot gets a new scene object named "0".."6". This keeps name comparisons in
        // Cherchertab, TrouverIndice and PositionOccupe away from null entries, and those names
        // never equal a stone name.
        tabLigne = new GameObject[7];
        for (int i = 0; i < tabLigne.Length; i++)
        {
            tabLigne[i] = new GameObject(i.ToString());
        }

        tabPierre = new GameObject[7];
        tabPierre[0] = pierreBouclier;
        tabPierre[1] = pierreCouronne;
        tabPierre[2] = pierreBalance;
        tabPierre[3] = pierreChevalier;
        tabPierre[4] = pierreEpee;
        tabPierre[5] = pierreDrapeau;
        tabPierre[6] = pierreMarteau;

        tabFanfaronner = new GameObject[7];

        tabEmplacement = new GameObject[7];
        tabEmplacement[0] = emp1;
        tabEmplacement[1] = emp2;
        tabEmplacement[2] = emp3;
        tabEmplacement[3] = emp4;
        tabEmplacement[4] = emp5;
        tabEmplacement[5] = emp6;
        tabEmplacement[6] = emp7;

        volerActiver = false;

        fanfaronnerActiver = false;
        croireActiver = false;
        fanfaronnerActiver1fois = false;

        prouverActiver = false;
        prouverActiverUneFois = false;

        finTourActiver = false;

        volerUtiliser = false;

        placerActiver = false;
        cacherActiver = false;
        regarderActiver = false;
        cptNbRegarder = 0;
        RegarderPlusieurFoisPremierFois = false;
        RegarderPlusieurFoisJ1 = false;
        RegarderPlusieurFoisJ2 = false;
        intervertirActiver = false;
        choixDef = false;
        choixDefier = "";
        defierActiver = false;
        tourAChangerDefier = false;
        AuMoinsUnePierreCacher = false;
        attentePierre1 = false;
        pierreEstSelectionner1 = false;
        attentePierre2 = false;
        pierreEstSelectionner2 = false;
        EmplacementEstSelectionner = false;
        attenteEmplacement = false;
        // Slot markers stay hidden until a placement needs them.
        emp1.SetActive(false);
        emp2.SetActive(false);
        emp3.SetActive(false);
        emp4.SetActive(false);
        emp5.SetActive(false);
        emp6.SetActive(false);
        emp7.SetActive(false);

    }

    // Update is called once per frame
    void Update()
    {
        // All six handlers run every frame in this order, and Regarder also handles
        // finTourActiver. Several handlers read the same attentePierre1 and pierreSelectionner1,
        // so if two action flags were up at once, both handlers would react to the same click.
        Placer();
        Cacher();
        Regarder();
        Intervertir();
        Fanfaronner();
        Defier();
    }

    //remet les pierres de base au cas ou elle soit agrandit
    public void Deselectioner()
    {
        // Calls ResetTaille on every stone. This undoes an earlier Agrandir before a new stone is
        // enlarged or after an action ends.
        for (int i = 0; i < tabPierre.Length; i++)
        {
            tabPierre[i].GetComponentInChildren<Pierre>().ResetTaille();
        }
    }

    //cherche une pierre dans la ligne
    public bool Cherchertab(GameObject pierre)
    {
        // Returns true when a row entry has the same name as the stone. Before pierreEpee is
        // placed, the row holds only "0".."6", so the result is false; after it goes into slot 2,
        // tabLigne[2] matches and the result is true. Placer requires false, and the other actions
        // require true.
        for (int i = 0; i < tabLigne.Length; i++)
        {
            if (pierre.transform.name == tabLigne[i].transform.name)
            {
                return true;

            }
        }
        return false;
    }

    public void RaycastPierre1()
    {
        // Casts a ray from the main camera through the mouse, up to 30 units. The hit is
        // identified by comparing its transform position with each stone's position, and Unity's
        // Vector3 == allows a tiny tolerance. If the hit matches no stone, no field changes.
        RaycastHit hit;
        if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 30.00f))
        {
            Debug.Log("touché");
            if (hit.transform.position == pierreBouclier.transform.position)
            {
                Debug.Log("bouclier");
                pierreSelectionner1 = pierreBouclier;
                attentePierre1 = true;

            }


            else if (hit.transform.position == pierreEpee.transform.position)
            {
                Debug.Log("Epee");
                pierreSelectionner1 = pierreEpee;
                attentePierre1 = true;


            }

            else if (hit.transform.position == pierreChevalier.transform.position)
            {
                Debug.Log("Chevalier");
                pierreSelectionner1 = pierreChevalier;
                attentePierre1 = true;

            }


            else if (hit.transform.position == pierreDrapeau.transform.position)
            {
                Debug.Log("Drapeau");
                pierreSelectionner1 = pierreDrapeau;
                attentePierre1 = true;

            }

            else if (hit.transform.position == pierreCouronne.transform.position)
            {
                Debug.Log("Couronne");
                pierreSelectionner1 = pierreCouronne;
                attentePierre1 = true;


            }

            else if (hit.transform.position == pierreMarteau.transform.position)
            {
                Debug.Log("Marteau");
                pierreSelectionner1 = pierreMarteau;
                attentePierre1 = true;

            }

            else if (hit.transform.position == pierreBalance.transform.position)
            {
                Debug.Log("Balance");
                pierreSelectionner1 = pierreBalance;
                attentePierre1 = true;



            }
        }
    }

    /// <summary>
    /// Same matching as RaycastPierre1, but it fills the second selection used by the swap.
    /// </summary>
    public void RaycastPierre2()
    {
        RaycastHit hit;
        if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 30.00f))
        {
            Debug.Log("touché");
            Debug.Log(hit.transform.name);
            if (hit.transform.position == pierreBouclier.transform.position)
            {
                Debug.Log("bouclier");
                pierreSelectionner2 = pierreBouclier;
                attentePierre2 = true;

            }


            else if (hit.transform.position == pierreEpee.transform.position)
            {
                Debug.Log("Epee");
                pierreSelectionner2 = pierreEpee;
                attentePierre2 = true;


            }

            else if (hit.transform.position == pierreChevalier.transform.position)
            {
                Debug.Log("Chevalier");
                pierreSelectionner2 = pierreChevalier;
                attentePierre2 = true;

            }


            else if (hit.transform.position == pierreDrapeau.transform.position)
            {
                Debug.Log("Drapeau");
                pierreSelectionner2 = pierreDrapeau;
                attentePierre2 = true;

            }

            else if (hit.transform.position == pierreCouronne.transform.position)
            {
                Debug.Log("Couronne");
                pierreSelectionner2 = pierreCouronne;
                attentePierre2 = true;


            }

            else if (hit.transform.position == pierreMarteau.transform.position)
            {
                Debug.Log("Marteau");
                pierreSelectionner2 = pierreMarteau;
                attentePierre2 = true;

            }

            else if (hit.transform.position == pierreBalance.transform.position)
            {
                Debug.Log("Balance");
                pierreSelectionner2 = pierreBalance;
                attentePierre2 = true;


            }
        }
    }


//raycast des emplacements
    public void RaycastEmplacement()
    {
        // Identifies the clicked slot marker by position and records its index. For example, a
        // click on emp4 gives positionTab 3 and emplacementSelectionner emp4.
        RaycastHit hit;
        if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 30.00f))
        {
            Debug.Log("touché");
            Debug.Log(hit.transform.name);
            if (hit.transform.position == emp1.transform.position)
            {
                Debug.Log("emp1");
                emplacementSelectionner = emp1;
                positionTab = 0;
                attenteEmplacement = true;

            }


            else if (hit.transform.position == emp2.transform.position)
            {
                Debug.Log("emp2");
                emplacementSelectionner = emp2;
                positionTab = 1;
                attenteEmplacement = true;


            }

            else if (hit.transform.position == emp3.transform.position)
            {
                Debug.Log("emp3");
                emplacementSelectionner = emp3;
                positionTab = 2;
                attenteEmplacement = true;

            }


            else if (hit.transform.position == emp4.transform.position)
            {
                Debug.Log("emp4");
                emplacementSelectionner = emp4;
                positionTab = 3;
                attenteEmplacement = true;

            }

            else if (hit.transform.position == emp5.transform.position)
            {
                Debug.Log("emp5");
                emplacementSelectionner = emp5;
                positionTab = 4;
                attenteEmplacement = true;


            }

            else if (hit.transform.position == emp6.transform.position)
            {
                Debug.Log("emp6");
                emplacementSelectionner = emp6;
                positionTab = 5;
                attenteEmplacement = true;

            }

            else if (hit.transform.position == emp7.transform.position)
            {
                Debug.Log("emp7");
                emplacementSelectionner = emp7;
                positionTab = 6;
                attenteEmplacement = true;



            }
        }
    }

    /// <summary>
    /// Unity calls this for mouse presses over a collider on this object. The first matching branch
    /// wins. While placing, the first click goes to RaycastPierre1, and once Placer accepts that
    /// stone the next click goes to RaycastEmplacement. Swapping works the same way with
    /// RaycastPierre2. Hiding, looking and challenging use only the first stone raycast. The single
    /// &amp; operators on bools give the same result as &amp;&amp;.
    /// </summary>
    public void OnMouseDown()
    {

        if (placerActiver & !pierreEstSelectionner1)
        {
            RaycastPierre1();

        }

        else if (placerActiver & pierreEstSelectionner1)
        {
            RaycastEmplacement();

        }


        else if (cacherActiver & !pierreEstSelectionner1)
        {
            RaycastPierre1();
        }

        else if (regarderActiver & !pierreEstSelectionner1)
        {
            RaycastPierre1();
        }

        else if (intervertirActiver & !pierreEstSelectionner1)
        {
            RaycastPierre1();
        }

        else if (intervertirActiver & pierreEstSelectionner1)
        {
            RaycastPierre2();
        }

        else if (defierActiver & !pierreEstSelectionner1)
        {
            RaycastPierre1();
        }

    }

    //active les bouton de selection
    public void ActiverNumero()
    {
        // Shows all seven markers, occupied ones included; Placer rejects a taken slot through
        // PositionOccupe.
        emp1.SetActive(true);
        emp2.SetActive(true);
        emp3.SetActive(true);
        emp4.SetActive(true);
        emp5.SetActive(true);
        emp6.SetActive(true);
        emp7.SetActive(true);
    }


    //désactive les bouton de selection
    public void DesactiverNumero()
    {
        // Hides all seven markers again once a placement is done.
        emp1.SetActive(false);
        emp2.SetActive(false);
        emp3.SetActive(false);
        emp4.SetActive(false);
        emp5.SetActive(false);
        emp6.SetActive(false);
        emp7.SetActive(false);
    }


    //regarde si l'action placer est activer
    public void Placer()
    {
        // Placement happens in two phases that may fall in different frames: first a stone that is
        // not yet in the row, then a free slot.
        if (placerActiver)
        {
            //choix de la pierre à drag and drop
            if (attentePierre1 && !pierreEstSelectionner1 && !Cherchertab(pierreSelectionner1))
            {
                // Resets every stone's size, then enlarges the chosen one as a highlight and shows
                // the slot markers.
                Deselectioner();
                pierreSelectionner1.GetComponentInChildren<Pierre>().Agrandir(2);
                pierreEstSelectionner1 = true;
                Debug.Log("PierreEstSelectionner");
                ActiverNumero();
            }
            //choix de l'emplacement de la pierre
            if (attenteEmplacement && pierreEstSelectionner1 & !EmplacementEstSelectionner && !PositionOccupe())
            {
                Debug.Log(emplacementSelectionner.transform.name);
                Debug.Log(pierreSelectionner1.transform.name);
                // Moves the stone to the marker's local position, and the row entry then replaces
                // that slot's index-named object.
                pierreSelectionner1.GetComponentInChildren<Pierre>().Deplacer(emplacementSelectionner.transform.localPosition);
                tabLigne[positionTab] = pierreSelectionner1;
                Deselectioner();
                DesactiverNumero();
                placerActiver = false;
                // tour is incremented and the acting player's multi-look flag is cleared before
                // ChangerJoueur, so the flag cleared belongs to the player who just placed.
                gestionJeu.GetComponent<GestionJeu>().tour = gestionJeu.GetComponent<GestionJeu>().tour + 1;
                EnleverRegarderPlusieurFois();
                gestionJeu.GetComponent<GestionJeu>().ChangerJoueur();
                EmplacementEstSelectionner = false;
                attenteEmplacement = false;
                attentePierre1 = false;
                pierreEstSelectionner1 = false;
                pierreSelectionner1 = null;
                emplacementSelectionner = null;
                // Clears the whole selection so that the next placement starts again at the stone
                // phase.
                positionTab = -1;
            }
        }


    }

    //regarde si la position est occupe
    public bool PositionOccupe()
    {
        // A slot is taken when its entry's name is one of the seven stone names; the index-named
        // entries "0".."6" never match. positionTab must already hold a valid index 0..6 here.
        string[] chaines = { "PierreBouclier", "PierreDrapeau", "PierreEpee", "PierreCouronne", "PierreBalance", "PierreMarteau", "PierreChevalier" };
        foreach (var name in chaines)
        {

            if (name == tabLigne[positionTab].transform.name)
            {
                return true;

            }
        }
        return false;

    }

    //regarde si la pierre est caché
    public bool pierreCacherQuestion(GameObject pierre)
    {
        // A stone counts as hidden when its Pierre.sens is false and as visible when it is true.
        if (pierre.GetComponentInChildren<Pierre>().sens)
        {
            return false;
        }
        return true;
    }

    //regarde si la fonction cacher est activer
    public void Cacher()
    {
        // Only stones already in the row can be hidden, and the stone must currently be visible.
        if (cacherActiver & attentePierre1)
        {
            //choix de la pierre à cacher
            if (!pierreEstSelectionner1 && Cherchertab(pierreSelectionner1))
            {

                Deselectioner();

                // If the stone is already hidden, it is not accepted. attentePierre1 stays up, so
                // this message repeats every frame until another click replaces the selection.
                if (!pierreCacherQuestion(pierreSelectionner1))
                {
                    pierreEstSelectionner1 = true;
                    Debug.Log("PierreEstSelectionner");
                }
                else
                {
                    Debug.Log("La pierre est déjà cacher");
                }
            }
            if (pierreEstSelectionner1)
            {
                Debug.Log(pierreSelectionner1.transform.name);
                // Calls Retourner on the accepted stone, marks that the row now has a hidden
                // stone, and ends the turn in the usual order.
                pierreSelectionner1.GetComponentInChildren<Pierre>().Retourner();
                cacherActiver = false;
                AuMoinsUnePierreCacher = true;
                attentePierre1 = false;
                pierreEstSelectionner1 = false;
                gestionJeu.GetComponent<GestionJeu>().tour = gestionJeu.GetComponent<GestionJeu>().tour + 1;
                EnleverRegarderPlusieurFois();
                gestionJeu.GetComponent<GestionJeu>().ChangerJoueur();
                pierreSelectionner1 = null;
            }

        }
    }

    //regarde si l'action regarder est activer
    public void Regarder()
    {
        // Looking has three modes, chosen by the current player's multi-look flag, plus the
        // end-turn case that is checked afterwards.
        if (regarderActiver == true)
        {
            //cas 1 : premiere fois de la fonction regarder avec le joueur
            if (RegarderPlusieurFoisJ1 & !gestionJeu.GetComponent<GestionJeu>().joueur & RegarderPlusieurFoisPremierFois | RegarderPlusieurFoisJ2 & gestionJeu.GetComponent<GestionJeu>().joueur & RegarderPlusieurFoisPremierFois)
            {

                enleverBoutonScript.GetComponent<EnleverBouton>().EnleverBoutonPourRegarder();
                RegarderPlusieurFoisPremierFois = false;

            }

            //cas 2 : c'est le joueur 2 et il à utiliser les 3 regarder
            if (RegarderPlusieurFoisJ2 & gestionJeu.GetComponent<GestionJeu>().joueur & RegarderPlusieurFoisPremierFois == false)
            {
                if (cptNbRegarder < 3 & attentePierre1)
                {

                    //choix de la pierre
                    if (!pierreEstSelectionner1 && Cherchertab(pierreSelectionner1))
                    {

                        Deselectioner();
                        if (pierreCacherQuestion(pierreSelectionner1))
                        {
                            pierreEstSelectionner1 = true;
                            Debug.Log("PierreEstSelectionner");
                        }
                    }
                    if (pierreEstSelectionner1)
                    {
                        Debug.Log(pierreSelectionner1.transform.name);

                        pierreSelectionner1.GetComponentInChildren<Pierre>().Retourner();
                        enleverBoutonScript.GetComponent<EnleverBouton>().EnleverToutBouton();
                        // The counter runs 0 to 1 to 2 with a short restore in between. The look
                        // that starts at 2 ends the turn and resets the counter, so each
                        // multi-look turn allows three looks.
                        if (cptNbRegarder == 2)
                        {
                            gestionJeu.GetComponent<GestionJeu>().tour = gestionJeu.GetComponent<GestionJeu>().tour + 1;
                            EnleverRegarderPlusieurFois();
                            gestionJeu.GetComponent<GestionJeu>().ChangerJoueur();
                            RegarderPlusieurFoisJ2 = false;
                            StartCoroutine(TimeDelayRegarder());
                            cptNbRegarder = 0;
                        }

                        else
                        {
                            // TimeDelayRegarderBis brings back only the Regarder and FinirTour
                            // buttons, and regarderActiver is lowered below, so each further look
                            // needs a new press of Regarder.
                            StartCoroutine(TimeDelayRegarderBis());
                            cptNbRegarder++;
                        }
                        // pierreSelectionner1 is left set here because the coroutine calls
                        // Retourner on it again after the delay.
                        RegarderPlusieurFoisPremierFois = false;
                        regarderActiver = false;
                        attentePierre1 = false;
                        pierreEstSelectionner1 = false;
                    }

                }

            }


            //cas 3 : c'est le joueur 1 qui à utiliser les 3 regarder
            else if (RegarderPlusieurFoisJ1 & !gestionJeu.GetComponent<GestionJeu>().joueur & RegarderPlusieurFoisPremierFois == false)
            {
                if (cptNbRegarder < 3 & attentePierre1)
                {

                    if (!pierreEstSelectionner1 && Cherchertab(pierreSelectionner1))
                    {

                        Deselectioner();
                        if (pierreCacherQuestion(pierreSelectionner1))
                        {
                            pierreEstSelectionner1 = true;
                            Debug.Log("PierreEstSelectionner");
                        }
                    }
                    if (pierreEstSelectionner1)
                    {
                        Debug.Log(pierreSelectionner1.transform.name);

                        pierreSelectionner1.GetComponentInChildren<Pierre>().Retourner();
                        enleverBoutonScript.GetComponent<EnleverBouton>().EnleverToutBouton();
                        if (cptNbRegarder == 2)
                        {
                            gestionJeu.GetComponent<GestionJeu>().tour = gestionJeu.GetComponent<GestionJeu>().tour + 1;
                            EnleverRegarderPlusieurFois();
                            gestionJeu.GetComponent<GestionJeu>().ChangerJoueur();
                            RegarderPlusieurFoisJ1 = false;
                            StartCoroutine(TimeDelayRegarder());
                            cptNbRegarder = 0;
                        }

                        else
                        {
                            StartCoroutine(TimeDelayRegarderBis());
                            cptNbRegarder++;
                        }
                        RegarderPlusieurFoisPremierFois = false;
                        regarderActiver = false;
                        attentePierre1 = false;
                        pierreEstSelectionner1 = false;
                    }
                }


            }


            //cas 4 : ce n'est pas le joueur 2 qui à les 3 ou 1 qui à les 3
            else if (!RegarderPlusieurFoisJ2 & gestionJeu.GetComponent<GestionJeu>().joueur | !RegarderPlusieurFoisJ1 & !gestionJeu.GetComponent<GestionJeu>().joueur)
            {
                if (attentePierre1)
                {
                    if (!pierreEstSelectionner1 && Cherchertab(pierreSelectionner1))
                    {

                        Deselectioner();
                        if (pierreCacherQuestion(pierreSelectionner1))
                        {
                            pierreEstSelectionner1 = true;

                        }
                    }
                    if (pierreEstSelectionner1)
                    {

                        pierreSelectionner1.GetComponentInChildren<Pierre>().Retourner();

                        // The coroutine restores the stone and shows all buttons after 3 seconds,
                        // and it reads pierreSelectionner1, which is therefore not cleared here.
                        StartCoroutine(TimeDelayRegarder());
                        regarderActiver = false;
                        attentePierre1 = false;
                        pierreEstSelectionner1 = false;

                        RegarderPlusieurFoisPremierFois = false;
                        enleverBoutonScript.GetComponent<EnleverBouton>().EnleverToutBouton();
                        gestionJeu.GetComponent<GestionJeu>().tour = gestionJeu.GetComponent<GestionJeu>().tour + 1;
                        EnleverRegarderPlusieurFois();
                        gestionJeu.GetComponent<GestionJeu>().ChangerJoueur();
                    }
                }
            }

        }

        //cas 5 : si il clique sur finir tour
        if (finTourActiver == true)
        {

            enleverBoutonScript.GetComponent<EnleverBouton>().EnleverToutBouton();
            regarderActiver = false;
            finTourActiver = false;
            gestionJeu.GetComponent<GestionJeu>().tour = gestionJeu.GetComponent<GestionJeu>().tour + 1;
            EnleverRegarderPlusieurFois();
            gestionJeu.GetComponent<GestionJeu>().ChangerJoueur();
            RegarderPlusieurFoisPremierFois = false;
            cptNbRegarder = 0;
            pierreSelectionner1 = null;
            enleverBoutonScript.GetComponent<EnleverBouton>().AfficherToutBouton();



        }
    }

    /// <summary>
    /// Clears the multi-look flag of the player whose turn it currently is: J2 when joueur is true
    /// and J1 when it is false. Callers run it before ChangerJoueur so that it affects the player
    /// who is finishing.
    /// </summary>
    public void EnleverRegarderPlusieurFois()
    {
        if (RegarderPlusieurFoisJ2 & gestionJeu.GetComponent<GestionJeu>().joueur)
        {
            RegarderPlusieurFoisJ2 = false;
        }

        if (RegarderPlusieurFoisJ1 & !gestionJeu.GetComponent<GestionJeu>().joueur)
        {
            RegarderPlusieurFoisJ1 = false;
        }
    }

    /// <summary>
    /// Waits 3 real seconds, which are unaffected by Time.timeScale, then calls Retourner on the
    /// looked-at stone again, clears the selection and shows every button.
    /// </summary>
    IEnumerator TimeDelayRegarder()
    {
        yield return new WaitForSecondsRealtime(3);
        pierreSelectionner1.GetComponentInChildren<Pierre>().Retourner();
        pierreSelectionner1 = null;
        enleverBoutonScript.GetComponent<EnleverBouton>().AfficherToutBouton();

    }


    /// <summary>
    /// Same restore as TimeDelayRegarder, but it shows only the Regarder and FinirTour buttons so
    /// the multi-look turn can go on.
    /// </summary>
    IEnumerator TimeDelayRegarderBis()
    {
        yield return new WaitForSecondsRealtime(3);
        pierreSelectionner1.GetComponentInChildren<Pierre>().Retourner();
        pierreSelectionner1 = null;
        enleverBoutonScript.GetComponent<EnleverBouton>().btnRegarder.SetActive(true);
        enleverBoutonScript.GetComponent<EnleverBouton>().btnFinirTour.SetActive(true);
    }

    //regarde si l'action intervertir est activé
    public void Intervertir()
    {
        // Swapping happens in two phases: a first stone in the row, which is enlarged, then a
        // second, different stone in the row.
        if (intervertirActiver)
        {
            if (attentePierre1 && !pierreEstSelectionner1 && Cherchertab(pierreSelectionner1))
            {
                Deselectioner();
                pierreSelectionner1.GetComponentInChildren<Pierre>().Agrandir(2);
                pierreEstSelectionner1 = true;
            }

            // The check that the two selections differ stops a stone from being swapped with
            // itself.
            if (attentePierre2 && pierreEstSelectionner1 & !pierreEstSelectionner2 && Cherchertab(pierreSelectionner2) & pierreSelectionner1 != pierreSelectionner2)
            {

                pierreEstSelectionner2 = true;
                Deselectioner();
                int indice1, indice2;
                // The row entries are swapped by index. For stones in slots 1 and 4, tabLigne[1]
                // gets the second stone and tabLigne[4] gets the first.
                indice1 = TrouverIndice(pierreSelectionner1);
                indice2 = TrouverIndice(pierreSelectionner2);
                tabLigne[indice1] = pierreSelectionner2;
                tabLigne[indice2] = pierreSelectionner1;
                Vector3 positionPierre1, positionPierre2;
                // Both world positions are captured before either stone is asked to move, so each
                // stone receives the other's original position.
                positionPierre1 = pierreSelectionner1.transform.position;
                positionPierre2 = pierreSelectionner2.transform.position;
                pierreSelectionner1.GetComponentInChildren<Pierre>().Intervertir(positionPierre2);
                pierreSelectionner2.GetComponentInChildren<Pierre>().Intervertir(positionPierre1);
                pierreSelectionner1 = null;
                pierreSelectionner2 = null;
                gestionJeu.GetComponent<GestionJeu>().tour = gestionJeu.GetComponent<GestionJeu>().tour + 1;
                EnleverRegarderPlusieurFois();
                gestionJeu.GetComponent<GestionJeu>().ChangerJoueur();
                // StartCoroutine runs only up to the first yield, so EnleverToutBouton below hides
                // the buttons before the coroutine shows them again 3 seconds later.
                StartCoroutine(DelaisIntervertirDeselection());
                enleverBoutonScript.GetComponent<EnleverBouton>().EnleverToutBouton();
                intervertirActiver = false;
                attentePierre1 = false;
                pierreEstSelectionner1 = false;
                attentePierre2 = false;
                pierreEstSelectionner2 = false;

            }
        }
    }


    /// <summary>
    /// Shows all buttons again 3 real seconds after a swap.
    /// </summary>
    IEnumerator DelaisIntervertirDeselection()
    {
        yield return new WaitForSecondsRealtime(3);
        enleverBoutonScript.GetComponent<EnleverBouton>().AfficherToutBouton();

    }

    //permet de retourver l'index d'une pierre dans le tab global
    public int TrouverIndice(GameObject g)
    {
        // Returns the first index whose entry has the stone's name, or -1 if there is none.
        // Intervertir only passes stones that Cherchertab found in the row.
        for (int i = 0; i < tabLigne.Length; i++)
        {
            if (g.transform.name == tabLigne[i].transform.name)
            {
                return i;
            }
        }
        return -1;
    }

    //regarde si l'action fanfaronner est activé
    public void Fanfaronner()
    {

        //arrive au bouton principaux des actions du fanfaronner
        if (fanfaronnerActiver & fanfaronnerActiver1fois)
        {
            enleverBoutonScript.GetComponent<EnleverBouton>().EnleverToutBouton();
            enleverBoutonScript.GetComponent<EnleverBouton>().AfficherBoutonCroire_Prouver();
            enleverBoutonScript.GetComponent<EnleverBouton>().AfficherBoutonVoler();
            fanfaronnerActiver1fois = false;
        }

        //croire sans voler
        if (fanfaronnerActiver & croireActiver & !volerUtiliser)
        {
            EnleverRegarderPlusieurFois();
            if (gestionJeu.GetComponent<GestionJeu>().joueur)
            {
                gestionJeu.GetComponent<GestionJeu>().pointJ1++;
                gestionJeu.GetComponent<GestionJeu>().tour++;
                RegarderPlusieurFoisJ2 = true;

            }
            else
            {
                gestionJeu.GetComponent<GestionJeu>().pointJ2++;
                gestionJeu.GetComponent<GestionJeu>().tour++;
                RegarderPlusieurFoisJ1 = true;

            }

            enleverBoutonScript.GetComponent<EnleverBouton>().AfficherToutBouton();
            enleverBoutonScript.GetComponent<EnleverBouton>().EnleverBoutonFanfaronner();
            croireActiver = false;
            fanfaronnerActiver = false;

        }

        //croire avec voler
        if (fanfaronnerActiver & croireActiver & volerUtiliser)
        {
            EnleverRegarderPlusieurFois();
            if (gestionJeu.GetComponent<GestionJeu>().joueur)
            {
                gestionJeu.GetComponent<GestionJeu>().pointJ1++;
                gestionJeu.GetComponent<GestionJeu>().tour++;
                RegarderPlusieurFoisJ2 = true;
                gestionJeu.GetComponent<GestionJeu>().ChangerJoueur();


            }
            else
            {
                gestionJeu.GetComponent<GestionJeu>().pointJ2++;
                gestionJeu.GetComponent<GestionJeu>().tour++;
                RegarderPlusieurFoisJ1 = true;
                gestionJeu.GetComponent<GestionJeu>().ChangerJoueur();


            }

            enleverBoutonScript.GetComponent<EnleverBouton>().AfficherToutBouton();
            enleverBoutonScript.GetComponent<EnleverBouton>().EnleverBoutonFanfaronner();
            croireActiver = false;
            fanfaronnerActiver = false;
            volerUtiliser = false;
        }

        //voler
        if (fanfaronnerActiver & volerActiver)
        {
            gestionJeu.GetComponent<GestionJeu>().ChangerJoueur();
            enleverBoutonScript.GetComponent<EnleverBouton>().btnVoler.SetActive(false);
            volerActiver = false;
            volerUtiliser = true;
        }

        //prouver
        if (fanfaronnerActiver & prouverActiver & prouverActiverUneFois)
        {
            foreach (GameObject pierre in tabLigne)
            {
                if (pierre.transform.name[0] == 'P')
                {
                    if (pierreCacherQuestion(pierre))
                    {
                        print(cptNbPierreCacher.ToString());
                        tabFanfaronner[cptNbPierreCacher] = pierre;
                        cptNbPierreCacher++;
                    }
                }
            }

            cptNbPierreCacher--;
            gestionJeu.GetComponent<GestionJeu>().ChangerJoueur();
            enleverBoutonScript.GetComponent<EnleverBouton>().EnleverToutBouton();
            enleverBoutonScript.GetComponent<EnleverBouton>().EnleverBoutonFanfaronner();
            enleverBoutonScript.GetComponent<EnleverBouton>().AfficherBoutonPiece();
            prouverActiverUneFois = false;
        }

        // Proves one stone at a time. Each frame the current stone is enlarged and the code waits
        // for a non-empty guess. A correct guess calls Retourner on that stone and moves to the
        // next, a correct guess on the last stone calls Gagner, and a wrong guess switches player
        // before calling Gagner. With cptNbPierreCacher at 2, three correct guesses are needed.
        if (fanfaronnerActiver & prouverActiver & prouverActiverUneFois==false)
        {
            if (cptFanfaronner <= cptNbPierreCacher)
            {


                tabFanfaronner[cptFanfaronner].GetComponentInChildren<Pierre>().Agrandir(2);
                {
                    if (choixDefier != "")
                    {
                        if (choixDefier == tabFanfaronner[cptFanfaronner].transform.name)
                        {
                            if (cptFanfaronner == cptNbPierreCacher)
                            {
                                tabFanfaronner[cptFanfaronner].GetComponent<Pierre>().Retourner();
                                gestionJeu.GetComponent<GestionJeu>().Gagner();
                                EnleverRegarderPlusieurFois();
                                fanfaronnerActiver = false;
                                Deselectioner();
                                cptFanfaronner = 0;
                                cptNbPierreCacher = 0;
                            }
                            else
                            {


                                tabFanfaronner[cptFanfaronner].GetComponent<Pierre>().Retourner();
                                cptFanfaronner++;
                                choixDefier = "";
                                Deselectioner();
                            }

                        }
                        else
                        {
                            gestionJeu.GetComponent<GestionJeu>().ChangerJoueur();
                            gestionJeu.GetComponent<GestionJeu>().Gagner();
                            EnleverRegarderPlusieurFois();
                            fanfaronnerActiver = false;
                            cptNbPierreCacher = 0;
                            cptFanfaronner = 0;
                            Deselectioner();

                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Challenge: pick a hidden stone in the row, switch to the other player once, and wait for
    /// choixDef and the guessed name.
    /// </summary>
    public void Defier()
    {
        if(defierActiver & attentePierre1)
        {
            if(!pierreEstSelectionner1 && Cherchertab(pierreSelectionner1))
            {
                Deselectioner();
                if (pierreCacherQuestion(pierreSelectionner1))
                {
                    pierreEstSelectionner1=true;
                    tourAChangerDefier = true;
                    pierreSelectionner1.GetComponent<Pierre>().Agrandir(2);

                }
               
            }
            if (pierreEstSelectionner1)
            {
                if (tourAChangerDefier)
                {
                    EnleverRegarderPlusieurFois();
                    gestionJeu.GetComponent<GestionJeu>().ChangerJoueur();
                    tourAChangerDefier = false;
                }
                    

                // These two button calls repeat every frame while the guess is pending.
                enleverBoutonScript.GetComponent<EnleverBouton>().EnleverToutBouton();
                enleverBoutonScript.GetComponent<EnleverBouton>().AfficherBoutonPiece();
                if(choixDef)
                {
                    print(pierreSelectionner1.transform.name);
                    // When joueur is true, a correct guess gives pointJ2 a point and raises the J1
                    // flag, and a wrong guess gives pointJ1 a point and raises J2; the roles
                    // mirror when joueur is false. Both outcomes call Retourner on the stone,
                    // increment tour and clear the challenge state, with no second ChangerJoueur.
                    if (choixDefier == pierreSelectionner1.transform.name)
                    {
                        pierreSelectionner1.GetComponentInChildren<Pierre>().Retourner();
                        enleverBoutonScript.GetComponent<EnleverBouton>().EnleverBoutonPiece();
                        StartCoroutine(CoroutineDefier());
                        if (gestionJeu.GetComponent<GestionJeu>().joueur)
                        {
                            gestionJeu.GetComponent<GestionJeu>().pointJ2 += 1;
                            RegarderPlusieurFoisJ1 = true;
                        }
                        else
                        {
                            gestionJeu.GetComponent<GestionJeu>().pointJ1 += 1;
                            RegarderPlusieurFoisJ2 = true;
                        }
                        choixDef = false;
                        choixDefier = "";
                        defierActiver = false;
                        pierreSelectionner1 = null;
                        attentePierre1= false;
                        pierreEstSelectionner1 = false;
                        gestionJeu.GetComponent<GestionJeu>().tour++;
                    }
                    else
                    {
                        pierreSelectionner1.GetComponentInChildren<Pierre>().Retourner();
                        enleverBoutonScript.GetComponent<EnleverBouton>().EnleverBoutonPiece();
                        StartCoroutine(CoroutineDefier());
                        if (gestionJeu.GetComponent<GestionJeu>().joueur)
                        {
                            gestionJeu.GetComponent<GestionJeu>().pointJ1 += 1;
                            RegarderPlusieurFoisJ2 = true;
                        }
                        else
                        {
                            gestionJeu.GetComponent<GestionJeu>().pointJ2 += 1;
                            RegarderPlusieurFoisJ1 = true;
                        }
                        choixDef = false;
                        choixDefier = "";
                        defierActiver = false;
                        pierreSelectionner1 = null;
                        attentePierre1 = false;
                        pierreEstSelectionner1 = false;
                        gestionJeu.GetComponent<GestionJeu>().tour++;
                    }
                    // Recomputed by scanning every stone entry in the row for one that
                    // pierreCacherQuestion still reports as hidden.
                    AuMoinsUnePierreCacher = false;
                    foreach (GameObject pierre in tabLigne)
                    {
                        if (pierre.transform.name[0] == 'P' && pierreCacherQuestion(pierre))
                        {
                            AuMoinsUnePierreCacher = true;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// After 1.5 real seconds, resets every stone's size and shows all buttons again.
    /// </summary>
    public IEnumerator CoroutineDefier()
    {
        yield return new WaitForSecondsRealtime(1.5f);
        Deselectioner();
        enleverBoutonScript.GetComponent<EnleverBouton>().AfficherToutBouton();
    }

}
