// Each job of the game played through the start program, as two players would type it, then the rules it rests on.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// the engine's stand-in is one scene for the whole process
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Every test starts a new Lecteur through Partie and reads the game back through its jeu, gestion
/// and objets fields and the text of Plateau. The expected turns in the shared openings are set by
/// the placements and hides that the comments above them trace.
/// </summary>
public class JeuTests
{
    // J1 place Bouclier sur emp1, J2 Couronne sur emp2, J1 Balance sur emp3 : c'est au tour de J2
    static readonly string[] ouverture = { "btnPlacer", "PierreBouclier", "emp1", "btnPlacer", "PierreCouronne", "emp2", "btnPlacer", "PierreBalance", "emp3" };
    // puis J2 cache Couronne, J1 cache Bouclier : c'est au tour de J2
    static readonly string[] deuxCachees = ouverture.Concat(new[] { "btnCacher", "PierreCouronne", "btnCacher", "PierreBouclier" }).ToArray();
    /// <summary>
    /// This is the full bar of six actions, space-separated in the order Boutons returns them. The
    /// tests compare it with Boutons as one string, so the order and the single spaces both matter.
    /// </summary>
    const string actions = "btnPlacer btnCacher btnRegarder btnIntervertir btnDefier btnFanfaronner";
    /// <summary>
    /// These are the seven piece buttons offered when a hidden stone must be named, as after
    /// btnDefier on a hidden stone or after btnProuver.
    /// </summary>
    const string pieces = "btnBouclier btnCouronne btnChevalier btnBalance btnDrapeau btnEpee btnMarteau";

    /// <summary>
    /// Plays "Jouer" first, which the menu test shows loads the game, then every command of debut,
    /// then those of suite, in that order. Splitting debut from suite lets a shared opening such as
    /// ouverture be extended per test without copying it. An empty debut gives the freshly loaded
    /// game.
    /// </summary>
    static Lecteur Partie(string[] debut, params string[] suite)
    {
        Lecteur lecteur = new Lecteur();
        foreach (string commande in debut.Prepend("Jouer").Concat(suite))
        {
            lecteur.Jouer(commande);
        }
        return lecteur;
    }

    /// <summary>
    /// Takes the last line of Plateau's text and drops the "Boutons : " prefix. A bar with no
    /// buttons therefore gives "", and a last line shorter than the prefix would make Substring
    /// throw.
    /// </summary>
    static string Boutons(Lecteur lecteur) => lecteur.Plateau().Split('\n').Last().Substring("Boutons : ".Length);
    static bool Cachee(Lecteur lecteur, string pierre) => lecteur.jeu.pierreCacherQuestion(lecteur.objets[pierre]);
    /// <summary>
    /// gestion.joueur is read as the turn flag, where true means J2 is to play. After ouverture's
    /// three placements it is J2's turn, so the flag is true there.
    /// </summary>
    static bool TourDeJ2(Lecteur lecteur) => lecteur.gestion.joueur;

    [Fact]
    public void Menu_JouerChargeLeJeu_QuitterFinitLeProgramme()
    {
        // An empty debut still plays "Jouer", so the game is loaded and btnPlacer is the only
        // button.
        Lecteur lecteur = Partie(new string[0]);
        Assert.NotNull(lecteur.jeu);
        Assert.Equal("btnPlacer", Boutons(lecteur));

        TextWriter erreur = Console.Error;
        StringWriter journal = new StringWriter();
        Console.SetError(journal);
        try
        {
            // This is a fresh Lecteur that is never sent "Jouer", so Quitter is tried from the
            // menu rather than from the game.
            lecteur = new Lecteur();
            lecteur.Jouer("Quitter");
        }
        finally
        {
            Console.SetError(erreur);
        }
        Assert.True(lecteur.fini);
        Assert.Contains("Quitter !", journal.ToString());
    }

    [Fact]
    public void Placer_AgranditLaPierre_MontreLesEmplacements_LaPoseEtPasseLeTour()
    {
        Lecteur lecteur = Partie(new[] { "btnPlacer", "PierreBouclier" });
        GameObject bouclier = lecteur.objets["PierreBouclier"];
        Assert.Equal(8, bouclier.transform.Find("CorpCylindre").localScale.x);
        Assert.All(lecteur.jeu.tabEmplacement, emplacement => Assert.True(emplacement.activeSelf));

        lecteur.Jouer("emp1");
        Assert.Same(bouclier, lecteur.jeu.tabLigne[0]);
        Assert.True(bouclier.transform.position == lecteur.objets["emp1"].transform.position);
        Assert.Equal(6, bouclier.transform.Find("CorpCylindre").localScale.x);
        Assert.True(TourDeJ2(lecteur));
    }

    [Fact]
    public void Placer_SeulLesTroisPremiersTours_PuisToutesLesActions()
    {
        // After only two placements btnPlacer is still the sole button, so btnCacher is ignored
        // and the Bouclier stays visible. Once all of ouverture has been played, the six actions
        // appear.
        Lecteur lecteur = Partie(ouverture.Take(6).ToArray());
        Assert.Equal("btnPlacer", Boutons(lecteur));
        lecteur.Jouer("btnCacher");
        lecteur.Jouer("PierreBouclier");
        Assert.False(Cachee(lecteur, "PierreBouclier"));

        lecteur = Partie(ouverture);
        Assert.Equal(actions, Boutons(lecteur));
    }

    [Fact]
    public void Placer_RefuseUnEmplacementOccupe_MemeParLeMarteau()
    {
        // After the opening J2 places Epee and tries emp3 and then emp1, both occupied, one of
        // them by the Marteau. Both slots keep their stones and the turn stays with J2, so the
        // next emp4 is accepted.
        Lecteur lecteur = Partie(new[] { "btnPlacer", "PierreBouclier", "emp1", "btnPlacer", "PierreCouronne", "emp2", "btnPlacer", "PierreMarteau", "emp3" },
            "btnPlacer", "PierreEpee", "emp3", "emp1");
        Assert.Same(lecteur.objets["PierreMarteau"], lecteur.jeu.tabLigne[2]);
        Assert.Same(lecteur.objets["PierreBouclier"], lecteur.jeu.tabLigne[0]);
        Assert.True(TourDeJ2(lecteur));

        lecteur.Jouer("emp4");
        Assert.Same(lecteur.objets["PierreEpee"], lecteur.jeu.tabLigne[3]);
        Assert.False(TourDeJ2(lecteur));
    }

    [Fact]
    public void Cacher_RetourneLaPierreEtPasseLeTour()
    {
        // After ouverture J2 hides Couronne, and the turn goes back to J1 with the full bar.
        Lecteur lecteur = Partie(ouverture, "btnCacher", "PierreCouronne");
        Assert.True(Cachee(lecteur, "PierreCouronne"));
        Assert.False(TourDeJ2(lecteur));
        Assert.Equal(actions, Boutons(lecteur));
    }

    [Fact]
    public void Cacher_RefuseUnePierreDejaCacheeOuHorsDeLaLigne()
    {
        // J1 tries to hide Couronne again, then Marteau, which was never placed. Both attempts are
        // refused, so nothing changes and the turn stays with J1.
        Lecteur lecteur = Partie(ouverture, "btnCacher", "PierreCouronne", "btnCacher", "PierreCouronne", "PierreMarteau");
        Assert.True(Cachee(lecteur, "PierreCouronne"));
        Assert.False(Cachee(lecteur, "PierreMarteau"));
        Assert.False(TourDeJ2(lecteur));
    }

    [Fact]
    public void Regarder_MontreLaPierreTroisSecondes_EtPasseLeTour()
    {
        // J1 looks at the hidden Couronne: it shows and the turn passes to J2 at once. The bar
        // stays empty until three seconds have passed, when the stone hides again and the actions
        // come back.
        Lecteur lecteur = Partie(ouverture, "btnCacher", "PierreCouronne", "btnRegarder", "PierreCouronne");
        Assert.False(Cachee(lecteur, "PierreCouronne"));
        Assert.True(TourDeJ2(lecteur));
        Assert.Equal("", Boutons(lecteur));

        lecteur.Attendre(3);
        Assert.True(Cachee(lecteur, "PierreCouronne"));
        Assert.Equal(actions, Boutons(lecteur));
    }

    [Fact]
    public void RegarderEtDefier_IgnorentUnePierreVisible()
    {
        // Looking at a visible stone does nothing and leaves the turn with J1. btnDefier on the
        // visible Balance is ignored the same way.
        Lecteur lecteur = Partie(ouverture, "btnCacher", "PierreCouronne", "btnRegarder", "PierreBouclier");
        Assert.False(Cachee(lecteur, "PierreBouclier"));
        Assert.False(TourDeJ2(lecteur));

        lecteur.Jouer("btnDefier");
        lecteur.Jouer("PierreBalance");
        Assert.False(TourDeJ2(lecteur));
        Assert.Equal(actions, Boutons(lecteur));
    }

    [Fact]
    public void Intervertir_EchangeDeuxPierres_LesBoutonsRevenantApresTroisSecondes()
    {
        // J2 swaps Bouclier on emp1 with Balance on emp3, so their tabLigne entries trade places
        // and Bouclier moves onto emp3. The turn passes to J1, but the bar is empty for three
        // seconds.
        Lecteur lecteur = Partie(ouverture, "btnIntervertir", "PierreBouclier", "PierreBalance");
        Assert.Same(lecteur.objets["PierreBalance"], lecteur.jeu.tabLigne[0]);
        Assert.Same(lecteur.objets["PierreBouclier"], lecteur.jeu.tabLigne[2]);
        Assert.True(lecteur.objets["PierreBouclier"].transform.position == lecteur.objets["emp3"].transform.position);
        Assert.False(TourDeJ2(lecteur));
        Assert.Equal("", Boutons(lecteur));

        lecteur.Attendre(3);
        Assert.Equal(actions, Boutons(lecteur));
    }

    [Fact]
    public void Defier_UneBonneReponseMarquePourCeluiQuiRepond()
    {
        // J2 hides Couronne and J1 challenges it, so J2 must name it: the turn is J2's and the bar
        // shows the seven piece buttons.
        Lecteur lecteur = Partie(ouverture, "btnCacher", "PierreCouronne", "btnDefier", "PierreCouronne");
        Assert.True(TourDeJ2(lecteur));
        Assert.Equal(pieces, Boutons(lecteur));

        // J2 names it right, so the stone is revealed and J2 scores. In every challenge and boast
        // tested here, the player who did not score gets the several-looks bonus, here J1.
        lecteur.Jouer("btnCouronne");
        Assert.False(Cachee(lecteur, "PierreCouronne"));
        Assert.Equal((0, 1), (lecteur.gestion.pointJ1, lecteur.gestion.pointJ2));
        Assert.Contains("Score J2 : Pierre1_J2\n", lecteur.Plateau());
        Assert.True(lecteur.jeu.RegarderPlusieurFoisJ1);
    }

    [Fact]
    public void Defier_UneMauvaiseReponseMarquePourLeDefieur()
    {
        // Here J2 names Couronne wrong, so J1, the challenger, scores and J2 gets the bonus.
        Lecteur lecteur = Partie(ouverture, "btnCacher", "PierreCouronne", "btnDefier", "PierreCouronne", "btnEpee");
        Assert.False(Cachee(lecteur, "PierreCouronne"));
        Assert.Equal((1, 0), (lecteur.gestion.pointJ1, lecteur.gestion.pointJ2));
        Assert.True(lecteur.jeu.RegarderPlusieurFoisJ2);
    }

    // J2 défie Bouclier, J1 se trompe : J2 marque, J1 a les trois regards et joue ; Couronne reste cachée
    static readonly string[] bonusJ1 = deuxCachees.Concat(new[] { "btnDefier", "PierreBouclier", "btnEpee", "attendre 2" }).ToArray();

    [Fact]
    public void RegarderTroisFois_LeTroisiemeRegardPasseLeTour()
    {
        // J1 plays with the bonus. Each look shows the stone for three seconds, after which the
        // bar offers only btnRegarder and btnFinirTour instead of the full actions.
        Lecteur lecteur = Partie(bonusJ1, "btnRegarder", "PierreCouronne");
        Assert.False(Cachee(lecteur, "PierreCouronne"));
        Assert.Equal("", Boutons(lecteur));
        lecteur.Attendre(3);
        Assert.True(Cachee(lecteur, "PierreCouronne"));
        Assert.Equal("btnRegarder btnFinirTour", Boutons(lecteur));

        // J1 keeps the turn through every step of the second and third looks. The third look
        // passes the turn to J2 and spends J1's bonus.
        foreach (string commande in new[] { "btnRegarder", "PierreCouronne", "attendre 3", "btnRegarder", "PierreCouronne" })
        {
            Assert.False(TourDeJ2(lecteur));
            lecteur.Jouer(commande);
        }
        Assert.True(TourDeJ2(lecteur));
        Assert.False(lecteur.jeu.RegarderPlusieurFoisJ1);
    }

    [Fact]
    public void FinirTour_PasseLeTourAvantLeTroisiemeRegard()
    {
        // After one bonus look J1 ends the turn early, and J2 gets the ordinary bar.
        Lecteur lecteur = Partie(bonusJ1, "btnRegarder", "PierreCouronne", "attendre 3", "btnFinirTour");
        Assert.True(TourDeJ2(lecteur));
        Assert.Equal(actions, Boutons(lecteur));
    }

    [Fact]
    public void RegarderTroisFoisParJ2_LaisseLeBonusDeJ1()
    {
        // J2 défie Couronne et J1 répond juste (bonus de J2), puis J1 défie Bouclier et J2 répond juste (bonus de J1)
        Lecteur lecteur = Partie(deuxCachees, "btnCacher", "PierreBalance", "btnPlacer", "PierreChevalier", "emp4",
            "btnDefier", "PierreCouronne", "btnCouronne", "attendre 2", "btnDefier", "PierreBouclier", "btnBouclier", "attendre 2",
            "btnRegarder", "PierreBalance", "attendre 3", "btnRegarder", "PierreBalance", "attendre 3", "btnRegarder", "PierreBalance", "attendre 3");
        // J2's three looks at Balance spent J2's bonus and passed the turn to J1. J1's bonus from
        // the second challenge is still there, which is why btnRegarder narrows the bar to itself
        // alone.
        Assert.False(TourDeJ2(lecteur));
        lecteur.Jouer("btnRegarder");
        Assert.Equal("btnRegarder", Boutons(lecteur));
    }

    [Fact]
    public void Defier_LaDernierePierreCacheeReveleeArreteRegarderDefierFanfaronner()
    {
        // Couronne was the only hidden stone, and once it is named right and revealed nothing is
        // hidden. Each of the three buttons is then ignored, leaving J2 to play with the full bar.
        Lecteur lecteur = Partie(ouverture, "btnCacher", "PierreCouronne", "btnDefier", "PierreCouronne", "btnCouronne", "attendre 2");
        foreach (string bouton in new[] { "btnRegarder", "btnDefier", "btnFanfaronner" })
        {
            lecteur.Jouer(bouton);
            Assert.True(TourDeJ2(lecteur));
            Assert.Equal(actions, Boutons(lecteur));
        }
    }

    [Fact]
    public void FanfaronnerCroire_MarquePourLeFanfaron_LeCroyantJoueAvecLeBonus()
    {
        // J2 hides Couronne and J1 boasts, so J2 must answer and is offered Voler, Prouver or
        // Croire.
        Lecteur lecteur = Partie(ouverture, "btnCacher", "PierreCouronne", "btnFanfaronner");
        Assert.True(TourDeJ2(lecteur));
        Assert.Equal("btnVoler btnProuver btnCroire", Boutons(lecteur));

        // Believing gives the boaster J1 one point and leaves J2, the believer, to play with the
        // bonus.
        lecteur.Jouer("btnCroire");
        Assert.Equal((1, 0), (lecteur.gestion.pointJ1, lecteur.gestion.pointJ2));
        Assert.True(TourDeJ2(lecteur));
        Assert.True(lecteur.jeu.RegarderPlusieurFoisJ2);
    }

    [Fact]
    public void FanfaronnerVoler_CroireMarquePourLeVoleur_ProuverLeFaitProuver()
    {
        // J2 steals the boast, so J1 must answer and can only prove or believe. Believing scores
        // for J2, the thief.
        Lecteur lecteur = Partie(ouverture, "btnCacher", "PierreCouronne", "btnFanfaronner", "btnVoler");
        Assert.False(TourDeJ2(lecteur));
        Assert.Equal("btnProuver btnCroire", Boutons(lecteur));
        lecteur.Jouer("btnCroire");
        Assert.Equal((0, 1), (lecteur.gestion.pointJ1, lecteur.gestion.pointJ2));

        // If J1 asks for proof instead, J2 must name the hidden stones and gets the piece buttons.
        lecteur = Partie(ouverture, "btnCacher", "PierreCouronne", "btnFanfaronner", "btnVoler", "btnProuver");
        Assert.True(TourDeJ2(lecteur));
        Assert.Equal(pieces, Boutons(lecteur));
    }

    [Fact]
    public void CroireApresVoler_UnFanfaronnerSimpleEnsuitePasseLeTour()
    {
        // After the stolen boast is believed, J2 is to play and boasts plainly, and J1 believes.
        // J2 reaches 2 points and the turn goes to J1.
        Lecteur lecteur = Partie(ouverture, "btnCacher", "PierreCouronne", "btnFanfaronner", "btnVoler", "btnCroire", "btnFanfaronner", "btnCroire");
        Assert.Equal((0, 2), (lecteur.gestion.pointJ1, lecteur.gestion.pointJ2));
        Assert.False(TourDeJ2(lecteur));
    }

    [Fact]
    public void FanfaronnerProuver_ToutesJustesDonnentLaVictoireAuFanfaron()
    {
        // J2 boasts and J1 asks for proof, so J2 names the hidden stones one at a time in line
        // order: Bouclier (index 0) first, then Couronne.
        Lecteur lecteur = Partie(deuxCachees, "btnFanfaronner", "btnProuver");
        Assert.True(TourDeJ2(lecteur));
        Assert.Equal(pieces, Boutons(lecteur));

        lecteur.Jouer("btnBouclier");
        Assert.False(Cachee(lecteur, "PierreBouclier"));
        Assert.True(Cachee(lecteur, "PierreCouronne"));
        lecteur.Jouer("btnCouronne");
        Assert.False(Cachee(lecteur, "PierreCouronne"));
        // All the names were right, so the boaster J2 scores 4.
        Assert.Equal((0, 4), (lecteur.gestion.pointJ1, lecteur.gestion.pointJ2));
    }

    [Fact]
    public void ScoreTourEtVictoire_UneErreurDePreuveFaitGagnerLAutre()
    {
        Lecteur lecteur = Partie(deuxCachees, "btnFanfaronner", "btnProuver");
        // The turn also shows in the materials of FondPiece and FondInterface: while J2 proves,
        // both use J2's.
        Assert.Equal(lecteur.gestion.PositionPieceJ2, lecteur.gestion.FondPiece.GetComponent<MeshRenderer>().material);
        Assert.Equal(lecteur.gestion.PositionBoutonJ2, lecteur.gestion.FondInterface.GetComponent<MeshRenderer>().material);

        // Couronne is named for Bouclier, the first stone, which is wrong. J1 gets three score
        // stones, every hidden stone is revealed and the bar empties. J1's victory image appears
        // only two seconds later, leaving btnQuitter alone on the bar.
        lecteur.Jouer("btnCouronne");
        Assert.Equal(lecteur.gestion.PositionPieceJ1, lecteur.gestion.FondPiece.GetComponent<MeshRenderer>().material);
        Assert.Contains("Score J1 : Pierre1_J1 Pierre2_J1 Pierre3_J1\n", lecteur.Plateau());
        Assert.False(Cachee(lecteur, "PierreBouclier"));
        Assert.False(Cachee(lecteur, "PierreCouronne"));
        Assert.Equal("", Boutons(lecteur));
        Assert.False(lecteur.gestion.ImageVictoireJ1.activeSelf);

        lecteur.Attendre(2);
        Assert.True(lecteur.gestion.ImageVictoireJ1.activeSelf);
        Assert.False(lecteur.gestion.ImageVictoireJ2.activeSelf);
        Assert.Equal("btnQuitter", Boutons(lecteur));
        // btnQuitter ends the program, as Quitter does from the menu.
        lecteur.Jouer("btnQuitter");
        Assert.True(lecteur.fini);
    }
}
