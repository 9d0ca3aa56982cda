// The start program: does what the Unity player would do for the game's scripts. It builds the objects of
// each scene and wires their fields as the scenes would, runs the frames, passes the players' typed clicks
// and prints the board as text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Holds the loaded scene's main scripts and the name-to-object map of what can be clicked. Each
/// scene builder clears and refills them, and Jouer and Plateau read them between frames.
/// </summary>
public class Lecteur
{
    /// <summary>
    /// Rate of the simulated clock: each Image adds 1/60 s to Time.realtimeSinceStartup, so
    /// Attendre(1) runs 60 frames.
    /// </summary>
    const int imagesParSeconde = 60;

    /// <summary>
    /// Set through Application.quitting; Main stops reading input once it is true.
    /// </summary>
    public bool fini;
    public VariableJeu jeu;
    public GestionJeu gestion;
    // ce qu'un joueur peut cliquer, par nom : boutons, pierres et emplacements
    public readonly Dictionary<string, GameObject> objets = new Dictionary<string, GameObject>();
    /// <summary>
    /// Scripts whose Start has already run; HashSet.Add returning false is what keeps Start from
    /// running twice.
    /// </summary>
    readonly HashSet<MonoBehaviour> demarres = new HashSet<MonoBehaviour>();

    public Lecteur()
    {
        // Subscribed before the first load, so a Quitter click in any scene ends the loop in Main.
        Application.quitting += () => fini = true;
        // Build index 0 is the menu and 1 the game, matching Changement2Scene(1) on the Jouer
        // button; LoadScene empties the object list before calling the builder.
        SceneManager.scenesInBuild = new Action[] { ConstruireMenu, ConstruireJeu };
        SceneManager.LoadScene(0);
    }

    void ConstruireMenu()
    {
        objets.Clear();
        // Nulled so Plateau prints only the buttons, and Bouton gives a null "jeu" field to menu
        // scripts.
        jeu = null;
        gestion = null;
        Bouton<ChangementScene>("Jouer", s => s.Changement2Scene(1));
        Bouton<ChangementScene>("Quitter", s => s.QuitterLeJeu());
    }

    void ConstruireJeu()
    {
        objets.Clear();
        // jeu must exist before any Bouton call below, because Bouton copies jeu's GameObject into
        // each button script's "jeu" field.
        jeu = new GameObject("Jeu").AddComponent<VariableJeu>();
        gestion = new GameObject("GestionJeu").AddComponent<GestionJeu>();
        EnleverBouton enlever = new GameObject("EnleverBouton").AddComponent<EnleverBouton>();
        // VariableJeu, GestionJeu and EnleverBouton each get the other objects they need, as the
        // scene's inspector links would.
        jeu.gestionJeu = gestion.gameObject;
        jeu.enleverBoutonScript = enlever.gameObject;
        gestion.jeu = jeu.gameObject;
        gestion.EnleverBouton = enlever.gameObject;

        foreach (string nom in new[] { "Pierre1_J1", "Pierre2_J1", "Pierre3_J1", "Pierre1_J2", "Pierre2_J2", "Pierre3_J2", "ImageVictoireJ1", "ImageVictoireJ2" })
        {
            // Each name must be a public field of GestionJeu; otherwise GetField returns null and
            // Relier throws.
            Relier(gestion, nom, new GameObject(nom));
        }
        foreach (string nom in new[] { "PositionPieceJ1", "PositionPieceJ2", "PositionBoutonJ1", "PositionBoutonJ2" })
        {
            Relier(gestion, nom, new Material { name = nom });
        }
        foreach (string nom in new[] { "FondPiece", "FondInterface" })
        {
            Relier(gestion, nom, new GameObject(nom).AddComponent<MeshRenderer>().gameObject);
        }
        gestion.btnQuitter = Bouton<ChangementScene>("btnQuitter", s => s.QuitterLeJeu());

        enlever.btnPlacer = Bouton<BtnPlacer>("btnPlacer", s => s.ActiverBoutonPlacer());
        enlever.btnCacher = Bouton<BtnCacher>("btnCacher", s => s.ActiverBoutonCacher());
        enlever.btnRegarder = Bouton<BtnRegarder>("btnRegarder", s => s.ActiverBoutonRegarder());
        enlever.btnIntervertir = Bouton<BtnIntervertir>("btnIntervertir", s => s.ActiverBoutonIntervertir());
        enlever.btnDefier = Bouton<BtnDefier>("btnDefier", s => s.ActiverBoutonDefier());
        enlever.btnFanfaronner = Bouton<BtnFanfaronner>("btnFanfaronner", s => s.ActiverBoutonFanfaronner());
        enlever.btnVoler = Bouton<BtnVoler>("btnVoler", s => s.ActiverBoutonVoler());
        enlever.btnProuver = Bouton<BtnProuve>("btnProuver", s => s.ActiverBoutonProuve());
        enlever.btnCroire = Bouton<BoutonCroire>("btnCroire", s => s.ActiverBoutonCroire());
        enlever.btnFinirTour = Bouton<btnFinTour>("btnFinirTour", s => s.ActiverFinTour());
        enlever.btnBouclier = Bouton<btnBouclierScript>("btnBouclier", s => s.btnChoisiBouclier());
        enlever.btnCouronne = Bouton<btnCouronneScript>("btnCouronne", s => s.btnChoisiCouronne());
        enlever.btnChevalier = Bouton<btnChevalierScript>("btnChevalier", s => s.btnChoisiChevalier());
        enlever.btnBalance = Bouton<btnBalanceScript>("btnBalance", s => s.btnChoisiBalance());
        enlever.btnDrapeau = Bouton<btnDrapeauScript>("btnDrapeau", s => s.btnChoisiDrapeau());
        enlever.btnEpee = Bouton<btnEpeeScript>("btnEpee", s => s.btnChoisiEpee());
        enlever.btnMarteau = Bouton<btnMarteauScript>("btnMarteau", s => s.btnChoisiMarteau());
        // Besides the "jeu" field set by Bouton, this script also needs the EnleverBouton and
        // GestionJeu objects.
        BtnFanfaronner fanfaronner = enlever.btnFanfaronner.GetComponent<BtnFanfaronner>();
        fanfaronner.enleverBouton = enlever.gameObject;
        fanfaronner.gestionJeu = gestion.gameObject;

        // la réserve devant la ligne des sept emplacements, la caméra au-dessus
        string[] pierres = { "PierreBouclier", "PierreCouronne", "PierreBalance", "PierreChevalier", "PierreEpee", "PierreDrapeau", "PierreMarteau" };
        // Stones sit 2 units apart, with their slots 4 units behind: i = 0 puts PierreBouclier at
        // x = -6, z = -4 and emp1 at x = -6, z = 0; i = 6 puts them at x = 6.
        for (int i = 0; i < pierres.Length; i++)
        {
            GameObject pierre = Cliquable(pierres[i], new Vector3(2 * i - 6, 0, -4));
            pierre.AddComponent<Pierre>().laPierre = pierre;
            Transform corps = new GameObject("CorpCylindre").transform;
            corps.parent = pierre.transform;
            // Plateau lists a stone as enlarged when this child's x scale exceeds 6, so 6 is its
            // resting size.
            corps.localScale = new Vector3(6, 0.5f, 6);
            // "p" plus the name without its first letter: "PierreBouclier" becomes the field
            // "pierreBouclier".
            Relier(jeu, "p" + pierres[i].Substring(1), pierre);
            Relier(jeu, "emp" + (i + 1), Cliquable("emp" + (i + 1), new Vector3(2 * i - 6, 0, 0)));
        }
        GameObject camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>();
        // Twenty units up and pitched 90 degrees to look down on the board; Jouer finds it through
        // Camera.main to turn positions into screen points.
        camera.transform.position = new Vector3(0, 20, -2);
        camera.transform.rotation = Quaternion.Euler(90, 0, 0);
    }

    // le champ public nommé d'un script, comme l'inspecteur le remplit
    static void Relier(object script, string champ, object valeur)
    {
        script.GetType().GetField(champ).SetValue(script, valeur);
    }

    GameObject Bouton<T>(string nom, Action<T> clic) where T : MonoBehaviour, new()
    {
        GameObject bouton = new GameObject(nom);
        T script = bouton.AddComponent<T>();
        // The null-conditional operator skips scripts with no public "jeu" field; in the menu jeu
        // is null, so the field gets null.
        typeof(T).GetField("jeu")?.SetValue(script, jeu?.gameObject);
        bouton.AddComponent<Button>().onClick.AddListener(() => clic(script));
        // Registers the button under its name, replacing any earlier entry with that name.
        return objets[nom] = bouton;
    }

    GameObject Cliquable(string nom, Vector3 position)
    {
        GameObject objet = new GameObject(nom);
        objet.transform.position = position;
        // Radius 0.9 under a 2-unit spacing keeps neighbouring colliders apart, so a ray hits one
        // object.
        objet.AddComponent<SphereCollider>().radius = 0.9f;
        return objets[nom] = objet;
    }

    // une image : Start une fois avant le premier Update, Update, puis les coroutines, l'horloge avance
    void Image()
    {
        Time.realtimeSinceStartup += 1f / imagesParSeconde;
        // The script list is taken once, so scripts added during this frame's Start or Update wait
        // for the next frame.
        MonoBehaviour[] scripts = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>();
        foreach (MonoBehaviour script in scripts)
        {
            // The && order keeps inactive scripts out of the set, so their Start runs on the first
            // frame they are active.
            if (script.gameObject.activeInHierarchy && demarres.Add(script))
            {
                Appeler(script, "Start");
            }
        }
        foreach (MonoBehaviour script in scripts)
        {
            Appeler(script, "Update");
            foreach (var coroutine in script.coroutines.ToArray())
            {
                // A coroutine waiting on WaitForSecondsRealtime is left until its end time.
                // Otherwise it is resumed and dropped when MoveNext returns false or throws.
                if (!(coroutine.Current is WaitForSecondsRealtime attente && attente.keepWaiting) && !Essayer(() => coroutine.MoveNext()))
                {
                    script.coroutines.Remove(coroutine);
                }
            }
        }
    }

    public void Attendre(float secondes)
    {
        // The frame count rounds up: 0.5 s gives 30 frames, 0.51 s gives 31, and zero or a
        // negative value gives none.
        for (int i = 0; i < secondes * imagesParSeconde; i++)
        {
            Image();
        }
    }

    static void Appeler(MonoBehaviour script, string methode)
    {
        // Private methods are included, since scripts may declare Start and Update as private.
        MethodInfo info = script.GetType().GetMethod(methode, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        // Activity is checked at call time, so an object switched off by an earlier Update in the
        // same frame skips its own.
        if (info != null && script.gameObject.activeInHierarchy)
        {
            Essayer(() => { info.Invoke(script, null); return true; });
        }
    }

    // une erreur d'un script va au journal et le jeu continue, comme dans le lecteur Unity
    static bool Essayer(Func<bool> action)
    {
        try
        {
            return action();
        }
        catch (Exception e)
        {
            Debug.Log(e.GetBaseException());
            return false;
        }
    }

    // une commande : un bouton montré est cliqué, une pierre ou un emplacement reçoit le clic de la souris
    public string Jouer(string commande)
    {
        string[] mots = commande.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // InvariantCulture makes "0.5" parse the same under any locale. An unparsable number falls
        // through to the lookup below and gets the command list.
        if (mots.Length == 2 && mots[0] == "attendre" && float.TryParse(mots[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float secondes))
        {
            Attendre(secondes);
            return Plateau();
        }
        // The whole trimmed line is the key, so any name not registered in the current scene gets
        // the list of valid commands.
        if (!objets.TryGetValue(commande, out GameObject objet))
        {
            return "Commandes : " + string.Join(" ", objets.Keys) + " attendre <secondes>";
        }
        Button bouton = objet.GetComponent<Button>();
        // A button on an inactive object refuses the click, as a hidden button would in the game.
        if (bouton != null && !objet.activeInHierarchy)
        {
            return commande + " est caché";
        }
        if (bouton != null)
        {
            Essayer(() => { bouton.onClick.Invoke(); return true; });
        }
        else
        {
            // Stones and slots are clicked through the screen: the object's world position becomes
            // the mouse position, and VariableJeu.OnMouseDown raycasts from it.
            Input.mousePosition = Camera.main.WorldToScreenPoint(objet.transform.position);
            Essayer(() => { jeu.OnMouseDown(); return true; });
        }
        // One second of frames after each click lets coroutines and delayed effects play out
        // before the board is printed.
        Attendre(1);
        return Plateau();
    }

    public string Plateau()
    {
        StringBuilder texte = new StringBuilder();
        if (jeu != null && jeu.tabLigne != null)
        {
            Material fond = gestion.FondPiece.GetComponent<MeshRenderer>().material;
            // The turn comes from comparing FondPiece's material, by reference, with
            // PositionPieceJ1; any other material reads as J2.
            texte.AppendLine($"Tour : J{(fond == gestion.PositionPieceJ1 ? 1 : 2)} ({fond.name}, {gestion.FondInterface.GetComponent<MeshRenderer>().material.name})");
            texte.AppendLine("Ligne : " + string.Join(" | ", jeu.tabLigne.Select((p, i) => $"{i + 1} " +
                (p.name[0] != 'P' ? "-" : p.name + (jeu.pierreCacherQuestion(p) ? " (cachée)" : " (visible)")))));
            // The reserve is every stone that Cherchertab does not find in the line.
            texte.AppendLine("Réserve : " + string.Join(" ", jeu.tabPierre.Where(p => !jeu.Cherchertab(p)).Select(p => p.name)));
            texte.AppendLine("Agrandie : " + string.Join(" ", jeu.tabPierre.Where(p => p.transform.Find("CorpCylindre").localScale.x > 6).Select(p => p.name)));
            texte.AppendLine("Emplacements : " + Montres(jeu.tabEmplacement));
            texte.AppendLine("Score J1 : " + Montres(gestion.Pierre1_J1, gestion.Pierre2_J1, gestion.Pierre3_J1));
            texte.AppendLine("Score J2 : " + Montres(gestion.Pierre1_J2, gestion.Pierre2_J2, gestion.Pierre3_J2));
            texte.AppendLine("Victoire : " + Montres(gestion.ImageVictoireJ1, gestion.ImageVictoireJ2));
        }
        texte.Append("Boutons : " + Montres(objets.Values.Where(o => o.GetComponent<Button>() != null).ToArray()));
        return texte.ToString();
    }

    static string Montres(params GameObject[] objets)
    {
        // Uses activeSelf, so an object counts as shown from its own flag even if a parent is
        // inactive.
        return string.Join(" ", objets.Where(o => o.activeSelf).Select(o => o.name));
    }

    static void Main()
    {
        Lecteur lecteur = new Lecteur();
        Console.WriteLine(lecteur.Plateau());
        // Stops at end of input or once the game has quit.
        for (string ligne; !lecteur.fini && (ligne = Console.ReadLine()) != null;)
        {
            Console.WriteLine(lecteur.Jouer(ligne.Trim()));
        }
    }
}
