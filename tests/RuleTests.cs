/*
 * Each test checks one rule or branch that the whole-game tests rely on, through the same Play
 * helpers and always from a fresh LoadMain. PlaceMonster sets the monster's position, floor and
 * room before activating it, so its Awake runs with those values already in place.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;
using static UnityEngine.KeyCode;

/// <summary>
/// The rules and branches that the jobs rest on.
/// </summary>
public class RuleTests
{
    static GameObject PlaceMonster(int room, float x)
    {
        GameObject monstro = O("Monstro");
        monstro.transform.position = new Vector3(x, Scenes.Floor(room), 0);
        monstro.GetComponent<scrMonstro>().qualSalaMonstro = room;
        monstro.SetActive(true);
        return monstro;
    }

    [Fact]
    public void LabDoorRefusesInOrder()
    {
        LoadMain();
        // The lab door refuses in a fixed order: first the capsules must be seen, then the badge
        // taken, then the badge used. The player stays in room 12 throughout.
        Put(12, 48);
        Press(UpArrow);
        Assert.StartsWith("Eu tenho que ir até as cápsulas", Ajuda);
        Put(41, 26);
        Press(UpArrow);
        Put(12, 48);
        Press(UpArrow);
        Assert.Equal("Preciso Pegar Passe", Ajuda);
        Put(12, 36);
        Press(UpArrow);
        Press(DownArrow);
        Put(12, 48);
        Press(UpArrow);
        Assert.Equal("Preciso Usar o Passe", Ajuda);
        Assert.Equal(12, Jogador.qualSalaPlayer);
    }

    [Fact]
    public void WorkingCapsuleRefusesInOrder()
    {
        // The working capsule also refuses in order: power first, then the code, then oxygen. The
        // end screen stays hidden.
        LoadMain();
        Put(42, 45);
        Press(UpArrow);
        Assert.Equal("A cápsula está sem energia! Preciso ligar o gerador.", Ajuda);
        Play.Generator();
        Put(42, 45);
        Press(UpArrow);
        Assert.Equal("A capsula está bloqueada! Preciso digitar o código de liberação!", Ajuda);
        Code();
        Put(42, 45);
        Press(UpArrow);
        Assert.Equal("Falta oxigenio", Ajuda);
        Assert.False(O("TelaFim").activeSelf);
    }

    [Fact]
    public void ValvesWrapPastFiveAndAWrongLeverResetsAllThree()
    {
        LoadMain();
        // Each turn adds one and wraps after 5, so six turns go 1, 2, 3, 4, 5, 0.
        Turn(2, 6);
        Assert.Equal(0, S<scrValvula>("Valvula1").numeroAtual);
        Turn(2, 2);
        // Valve 2 is left at 3 instead of 4. After the lever, only its light shows 1, all three
        // valves reset to 0, and the smoke remains.
        Turn(4, 3);
        Turn(6, 1);
        Put(41, 8);
        Press(UpArrow);
        Assert.Equal(new[] { 2, 1, 2 }, new[] { "Luz1", "Luz2", "Luz3" }.Select(luz => S<Animator>(luz).GetInteger("indiceAnim")));
        Assert.All(new[] { "Valvula1", "Valvula2", "Valvula3" }, v => Assert.Equal(0, S<scrValvula>(v).numeroAtual));
        Assert.NotNull(GameObject.FindWithTag("Fumaca"));
    }

    [Fact]
    public void DownOnAStairKeepsTheTank()
    {
        LoadMain();
        // Taking the stair down while carrying the tank keeps it held and at the player's x.
        Put(13, 68);
        Press(UpArrow);
        Put(11, 10);
        Press(DownArrow);
        Assert.Equal(21, Jogador.qualSalaPlayer);
        Assert.True(S<scrTanqueOxigenio>("TanqueOxigenio").TanquePickado);
        Assert.Equal(X("Jogador"), X("TanqueOxigenio"));
    }

    [Fact]
    public void CabinetGivesChargeAndBadgeOnce()
    {
        LoadMain();
        // Entering the cabinet twice leaves the charge count at 2, not 3.
        Put(11, 3);
        Press(UpArrow);
        Press(DownArrow);
        Press(UpArrow);
        Assert.Equal(2, Jogador.contadorFlash);
        Put(12, 36);
        Press(UpArrow);
        Press(DownArrow);
        Assert.True(Missoes.pegouPasseLab);
        // The flag is cleared by hand to prove that a second Up at the locker does not give the
        // badge again.
        Missoes.pegouPasseLab = false;
        Press(UpArrow);
        Assert.False(Missoes.pegouPasseLab);
    }

    [Fact]
    public void FlashWaitsForItsCooldown()
    {
        LoadMain();
        // travaPlayer serves as the sign that a Q was taken. A Q about 32 frames after the first
        // is ignored, while one after another 30 frames locks the player again.
        Press(Q);
        Keys(30);
        Assert.False(Jogador.travaPlayer);
        Press(Q);
        Keys(8);
        Assert.False(Jogador.travaPlayer);
        Keys(30);
        Press(Q);
        Keys(8);
        Assert.True(Jogador.travaPlayer);
    }

    [Fact]
    public void MonsterDoesNotChaseAHiddenPlayer()
    {
        LoadMain();
        Put(11, 3);
        Press(UpArrow);
        // Checking every frame for 200 frames makes sure the monster never starts attacking the
        // hidden player.
        scrMonstro monstro = PlaceMonster(11, 6).GetComponent<scrMonstro>();
        for (int i = 0; i < 200; i++)
        {
            Keys(1);
            Assert.False(monstro.atacando);
        }
        Assert.True(O("Jogador").activeSelf);
    }

    [Fact]
    public void MonsterOutOfSightTurnsAtWallsAndLeavesByAGrate()
    {
        LoadMain();
        // With the player out of sight at x 31, the monster walks right from 60, turns before x
        // 61, and ends more than a unit back from its furthest point.
        Put(42, 31);
        GameObject monstro = PlaceMonster(42, 60);
        float maior = 0;
        for (int i = 0; i < 100; i++)
        {
            Keys(1);
            maior = System.Math.Max(maior, monstro.transform.position.x);
        }
        Assert.InRange(maior, 60.8f, 61);
        Assert.True(monstro.transform.position.x < maior - 1);

        LoadMain();
        // With the generator on and the player in room 11, within 200 frames the monster leaves
        // room 41 and stands exactly at a grate of its new room.
        Play.Generator();
        Put(11, 0);
        Keys(200);
        scrMonstro scriptMonstro = S<scrMonstro>("Monstro");
        Assert.NotEqual(41, scriptMonstro.qualSalaMonstro);
        Assert.Contains(scriptMonstro.grades, g => g.GetComponent<scrGrade>().salaAtual == scriptMonstro.qualSalaMonstro
            && g.transform.position.x == X("Monstro"));
    }

    [Fact]
    public void GeneratorSoundsOnlyInRoom41()
    {
        LoadMain();
        Play.Generator();
        AudioSource som = S<AudioSource>("Gerador");
        Assert.True(som.isPlaying);
        // The generator's sound stops outside room 41 and starts again on return, and it keeps
        // playing for 150 frames.
        Put(42, 31);
        Assert.False(som.isPlaying);
        Put(41, 18);
        Assert.True(som.isPlaying);
        Keys(150);
        Assert.True(som.isPlaying);
    }

    [Fact]
    public void ASecondUpAtTheGeneratorLeavesTheMonsterAlone()
    {
        LoadMain();
        Play.Generator();
        Keys(40);
        // A second Up at a running generator must not leave the monster blocked.
        Press(UpArrow);
        Keys(20);
        Assert.False(S<scrMonstro>("Monstro").movimentoBloqueado);
    }
}
