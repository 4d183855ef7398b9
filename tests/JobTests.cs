/*
 * Each test starts the game afresh through Scenes.Play or LoadMain, drives it frame by frame
 * through Play's key helpers, and then asserts on scene objects looked up by name, on the player
 * and missions scripts, and on the shared Engine and Time state. Press spends two frames, a down
 * frame and a release, so GetKeyDown sees the key once per Press. Put moves the player and runs
 * one frame, which lets room and position checks fire without walking. A frame is 0.02 s of game
 * time at timeScale 1, so Keys(50) is one second.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;
using static UnityEngine.KeyCode;

/// <summary>
/// One test a job of the game, played from the keys through the scenes of the start.
/// </summary>
public class JobTests
{
    [Fact]
    public void Menu()
    {
        Scenes.Play();
        Animator start = S<Animator>("Start"), exit = S<Animator>("Exit");
        // Down moves the selection from Start to Exit, so the Start animator reads 0 and the Exit
        // animator reads 1.
        Press(DownArrow);
        Assert.Equal((0, 1), (start.GetInteger("Selecionado Start"), exit.GetInteger("Selecionado Exit")));
        // A second Down wraps back to Start, and Up from Start wraps to Exit.
        Press(DownArrow);
        Assert.Equal((1, 0), (start.GetInteger("Selecionado Start"), exit.GetInteger("Selecionado Exit")));
        Press(UpArrow);
        Assert.Equal(1, exit.GetInteger("Selecionado Exit"));
        // E on Exit ends in Application.Quit, which only sets Engine.quitCalled.
        Press(E);
        Assert.True(Engine.quitCalled);

        // After a fresh start, E on Start loads the main scene, which is why the player object
        // shows up in Scenes.objects.
        Scenes.Play();
        Press(E);
        Assert.True(Scenes.objects.ContainsKey("Jogador"));
    }

    [Fact]
    public void WalkAndSprint()
    {
        LoadMain();
        // 51 frames of walking right, about 1.02 s; the player should face right and its footstep
        // AudioSource should play.
        Keys(51, RightArrow);
        float walked = X("Jogador");
        Assert.True(Jogador.olhandoDireita);
        Assert.True(S<AudioSource>("Jogador").isPlaying);
        float stamina = Jogador.staminaAtual;
        // With Shift held for 50 frames, the distance covered should be twice the walk, compared
        // to one decimal place, and the stamina slider should mirror staminaAtual.
        Keys(50, RightArrow, LeftShift);
        Assert.Equal(2 * walked, X("Jogador") - walked, 1);
        Assert.True(Jogador.staminaAtual < stamina);
        Assert.Equal(Jogador.staminaAtual, S<Slider>("BarraStamina").value);

        // A single Left frame is enough to turn the player and to mirror the darkness image, whose
        // localScale.x becomes -1.
        Keys(1, LeftArrow);
        Assert.False(Jogador.olhandoDireita);
        Assert.Equal(-1, S<Image>("Escuridao").rectTransform.localScale.x);
        stamina = Jogador.staminaAtual;
        // 30 frames with no keys should refill stamina and stop the footsteps.
        Keys(30);
        Assert.True(Jogador.staminaAtual > stamina);
        Assert.False(S<AudioSource>("Jogador").isPlaying);

        // After 8 s of holding Left, the player is expected to sit between -4.1 and -3.9 rather
        // than moving further.
        Keys(400, LeftArrow);
        Assert.InRange(X("Jogador"), -4.1f, -3.9f);
    }

    [Fact]
    public void Flash()
    {
        LoadMain();
        GameObject monstro = O("Monstro");
        // The monster is placed 2.5 units to the right in room 11. SetActive(true) runs its Awake
        // at once, because the object is in the scene and no scene is being built.
        monstro.transform.position = new Vector3(2.5f, 0, 0);
        monstro.GetComponent<scrMonstro>().qualSalaMonstro = 11;
        monstro.SetActive(true);
        // The player starts with one charge, so one flash leaves "0x". The flash object should
        // appear at x 2.11, checked to two places.
        Press(Q);
        Keys(10);
        Assert.Equal("0x", S<Text>("ContadorFlash").text);
        scrFlash flash = Object.FindObjectsOfType<scrFlash>().Single();
        Assert.Equal(2.11f, flash.transform.position.x, 2);
        Assert.True(Object.FindObjectsOfType<scrSomFlash>().Single().GetComponent<AudioSource>().isPlaying);
        // After 25 more frames, the flash sound object should be gone, destroyed on its delay.
        Keys(25);
        Assert.Empty(Object.FindObjectsOfType<scrSomFlash>());
        // Stunned before its entrance ends, the monster still stands after the entrance's second.
        Keys(40);
        Assert.True(monstro.GetComponent<scrMonstro>().movimentoBloqueado);
        Assert.Equal(2.5f, monstro.transform.position.x);
        monstro.SetActive(false);

        // Q with no charges left still sets travaPlayer, and the counter stays at "0x".
        Press(Q);
        Keys(10);
        Assert.True(Jogador.travaPlayer);
        Assert.Equal("0x", S<Text>("ContadorFlash").text);
        Keys(60);
        Assert.Empty(Object.FindObjectsOfType<scrFlash>());

        // 220 frames of walking, 4.4 s, should bring back one charge, shown both in the counter
        // text and in contadorFlash.
        Keys(110, RightArrow);
        Keys(110, LeftArrow);
        Assert.Equal("1x", S<Text>("ContadorFlash").text);
        Assert.Equal(1, Jogador.contadorFlash);
    }

    [Fact]
    public void Camera()
    {
        LoadMain();
        GameObject camera = O("MainCamera");
        // The camera starts at x 3.08, with the fixed darkness shown.
        Assert.Equal(3.08f, camera.transform.position.x);
        Assert.True(O("EscuridaoPresa").activeSelf);
        // After 70 frames right, the camera follows the player's x and the loose darkness replaces
        // the fixed one. After 100 more frames, it stops at 7.8.
        Keys(70, RightArrow);
        Assert.Equal(X("Jogador"), camera.transform.position.x);
        Assert.True(O("EscuridaoSolta").activeSelf);
        Assert.False(O("EscuridaoPresa").activeSelf);
        Keys(100, RightArrow);
        Assert.Equal(7.8f, camera.transform.position.x);

        // The stair at x 10 leads to room 21, and the camera jumps to (-19.96, -7) rather than to
        // the player's (-24, -8).
        Put(11, 10);
        Press(DownArrow);
        Assert.Equal(-19.96f, camera.transform.position.x);
        Assert.Equal(-7f, camera.transform.position.y);
    }

    [Fact]
    public void DoorsAndStairs()
    {
        LoadMain();
        // The door at x 14 refuses until the capsules have been seen, so the room stays 11 and a
        // hint is shown.
        Put(11, 14);
        Press(UpArrow);
        Assert.Equal(11, Jogador.qualSalaPlayer);
        Assert.StartsWith("Eu tenho que ir até as cápsulas", Ajuda);
        Put(11, 10);
        Press(DownArrow);
        Assert.Equal((21, -24f, -8f), (Jogador.qualSalaPlayer, X("Jogador"), O("Jogador").transform.position.y));
        // The hint is cleared so that the next StartsWith proves a new hint was written.
        Missoes.textoAjuda.text = "";
        Press(UpArrow);
        Assert.Equal(21, Jogador.qualSalaPlayer);
        Assert.StartsWith("Eu tenho que ir até as cápsulas", Ajuda);
        Put(21, -10);
        Press(UpArrow);
        Assert.Equal((31, -10f), (Jogador.qualSalaPlayer, X("Jogador")));

        // The door at x 26 in room 41 leads to room 42 at x 31, and passing it marks the capsules
        // as seen.
        Put(41, 26);
        Press(UpArrow);
        Assert.Equal((42, 31f), (Jogador.qualSalaPlayer, X("Jogador")));
        Assert.True(Missoes.playerViuAsCapsulas);
        Assert.StartsWith("Posso usar uma dessas cápsulas", Ajuda);
        // The stair at x -24 in room 21 returns to room 11 at x 10, the pair of the one taken
        // down.
        Put(21, -24);
        Press(UpArrow);
        Assert.Equal((11, 10f), (Jogador.qualSalaPlayer, X("Jogador")));
        // With the capsules seen, the same door at x 14 now opens into room 12 at x 31.
        Put(11, 14);
        Press(UpArrow);
        Assert.Equal((12, 31f), (Jogador.qualSalaPlayer, X("Jogador")));
    }

    [Fact]
    public void Cabinet()
    {
        LoadMain();
        // Up at the cabinet at x 3 hides the player: its sprite and script are disabled. It also
        // adds a charge, going from 1 to 2.
        Put(11, 3);
        float stamina = Jogador.staminaAtual;
        Press(UpArrow);
        Assert.False(S<SpriteRenderer>("Jogador").enabled);
        Assert.False(Jogador.enabled);
        Assert.Equal("2x", S<Text>("ContadorFlash").text);
        // While hidden, sprinting neither moves the player nor spends stamina; 50 frames refill
        // more than 9 points.
        Keys(50, RightArrow, LeftShift);
        Assert.Equal(3f, X("Jogador"));
        Assert.True(Jogador.staminaAtual > stamina + 9);
        Press(DownArrow);
        Assert.True(S<SpriteRenderer>("Jogador").enabled);
        Keys(20, RightArrow);
        Assert.True(X("Jogador") > 3);
    }

    [Fact]
    public void LabPass()
    {
        LoadMain();
        // The lab badge can be taken only after the capsules are seen, so the player visits room
        // 41 first. The badge is taken at x 36 and used at the machine at x 44, and then the door
        // at x 48 opens to room 13 at x 54.
        Put(41, 26);
        Press(UpArrow);
        Put(12, 36);
        Press(UpArrow);
        Press(DownArrow);
        Assert.True(Missoes.pegouPasseLab);
        Put(12, 44);
        Press(UpArrow);
        Assert.True(S<Animator>("MaquinaPasse").GetBool("UsouPasse"));
        Put(12, 48);
        Press(UpArrow);
        Assert.Equal((13, 54f), (Jogador.qualSalaPlayer, X("Jogador")));
    }

    [Fact]
    public void Password()
    {
        LoadMain();
        // The capsule computer asks for the code before the lab computer has been read.
        Put(42, 50);
        Press(UpArrow);
        Assert.Equal("Não sei o código.", Ajuda);
        // Reading the code switches to the computer camera and sets timeScale to 0. That makes
        // deltaTime 0, so scaled timers and motion stop until Down restores 1.
        Put(13, 60);
        Press(UpArrow);
        Assert.True(O("FilmadoraComputadores").activeSelf);
        Assert.False(O("MainCamera").activeSelf);
        Assert.Equal(0, Time.timeScale);
        Press(DownArrow);
        Assert.True(O("MainCamera").activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.True(Missoes.playerViuSenha);

        scrMonstro monstro = S<scrMonstro>("Monstro");
        bool bloqueado = monstro.movimentoBloqueado;
        // The computer at x 64 toggles the monster's movimentoBloqueado and locks the player. A
        // second Up toggles both back, whatever the starting state was.
        Put(13, 64);
        Press(UpArrow);
        Assert.True(O("FilmadoraComputadores").activeSelf);
        Assert.True(Jogador.travaPlayer);
        Assert.NotEqual(bloqueado, monstro.movimentoBloqueado);
        Press(UpArrow);
        Assert.True(O("MainCamera").activeSelf);
        Assert.False(Jogador.travaPlayer);
        Assert.Equal(bloqueado, monstro.movimentoBloqueado);

        Put(42, 50);
        Press(UpArrow);
        Assert.True(Missoes.capsulaDesbloqueada);
        Assert.Equal("Digitei a senha", Ajuda);
    }

    [Fact]
    public void ValvesLeverAndSmoke()
    {
        LoadMain();
        // One turn takes valve 1 from 0 to 1, with its turn sound and animation index 1. A second
        // turn reaches 2, its right number, and plays the correct sound.
        Turn(2, 1);
        Assert.Equal(1, S<scrValvula>("Valvula1").numeroAtual);
        Assert.True(S<scrValvula>("Valvula1").audioValvula.isPlaying);
        Assert.Equal(1, S<Animator>("Valvula1").GetInteger("indiceAnim"));
        Turn(2, 1);
        Assert.True(S<scrValvula>("Valvula1").audioValvulaCorreto.isPlaying);
        // After 30 frames, the valve's animation index falls back to 0.
        Keys(30);
        Assert.Equal(0, S<Animator>("Valvula1").GetInteger("indiceAnim"));
        Turn(4, 4);
        Turn(6, 1);
        Put(41, 10);
        Assert.StartsWith("Essa fumaça me parece perigosa", Ajuda);
        Missoes.textoAjuda.text = "";
        // Leaving x 10 and coming back shows no hint again, so the smoke hint is given only once.
        Put(41, 9);
        Put(41, 10);
        Assert.Equal("", Ajuda);

        // With all three valves right, the lever at x 8 sets every light to 2 and removes the
        // object tagged Fumaca.
        Put(41, 8);
        Press(UpArrow);
        Assert.All(new[] { "Luz1", "Luz2", "Luz3" }, luz => Assert.Equal(2, S<Animator>(luz).GetInteger("indiceAnim")));
        Assert.Null(GameObject.FindWithTag("Fumaca"));

        LoadMain();
        // Standing in the smoke for 520 frames, 10.4 s, ends the game on the end screen and stops
        // time.
        Put(41, 13);
        Keys(520);
        Assert.True(O("TelaFim").activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void Generator()
    {
        LoadMain();
        // The generator stays off until the valves are right.
        Put(41, 18);
        Press(UpArrow);
        Assert.False(S<scrGerador>("Gerador").LigadoDesligado);
        Valves();
        Put(41, 18);
        Press(UpArrow);
        Assert.True(S<scrGerador>("Gerador").LigadoDesligado);
        Assert.True(Missoes.capsulaComEnergia);
        Assert.True(S<AudioSource>("Gerador").isPlaying);
        Assert.True(O("Monstro").activeSelf);
    }

    [Fact]
    public void OxygenTank()
    {
        LoadMain();
        // Carrying the tank halves the top speed, 175 to 87.5. The bound assumes 29 moving frames
        // of 0.035 units each: 68 - 1.015 ≈ 66.985, plus or minus 0.01.
        Put(13, 68);
        Press(UpArrow);
        Assert.Equal(87.5f, Jogador.velocidadeMaxima);
        Keys(30, LeftArrow);
        Assert.Equal(X("Jogador"), X("TanqueOxigenio"));
        Assert.InRange(X("Jogador"), 68 - 29 * 0.035f - 0.01f, 68 - 29 * 0.035f + 0.01f);
        // Down drops the tank, so the speed is back at 175 and the tank stays behind as the player
        // walks away.
        Press(DownArrow);
        Assert.Equal(175f, Jogador.velocidadeMaxima);
        Keys(30, LeftArrow);
        Assert.True(X("TanqueOxigenio") - X("Jogador") > 1);

        // The player is put on the tank to pick it up again, then taken to the working capsule at
        // x 45, where Up puts the tank in and destroys it.
        Put(13, X("TanqueOxigenio"));
        Press(UpArrow);
        Put(42, 45);
        Keys(1);
        Press(UpArrow);
        Assert.True(Missoes.capsulaComOxigenio);
        Assert.DoesNotContain("cápsula", Ajuda);
        Assert.Empty(Object.FindObjectsOfType<scrTanqueOxigenio>());
    }

    [Fact]
    public void CapsulesAndEscape()
    {
        LoadMain();
        // The capsule at x 35 is the broken one and refuses with its own hint.
        Put(42, 35);
        Press(UpArrow);
        Assert.Equal("Esta cápsula está muito danificada para eu utilizar!", Ajuda);
        Play.Generator();
        Code();
        Put(13, 68);
        Press(UpArrow);
        Put(42, 45);
        // The first Up puts the tank in, the second one escapes.
        Press(UpArrow);
        Assert.False(O("TelaFim").activeSelf);
        Press(UpArrow);
        Assert.True(O("TelaFim").activeSelf);
        Assert.True(S<Animator>("ImagemFim").GetBool("ganhou"));
        Assert.Equal(0, Time.timeScale);

        GameObject antes = O("Jogador");
        // Return on the end screen reloads the game: the player is a new object, back in room 11
        // at x 0, and time runs again.
        Press(Return);
        Assert.NotSame(antes, O("Jogador"));
        Assert.Equal((11, 0f), (Jogador.qualSalaPlayer, X("Jogador")));
        Assert.False(O("TelaFim").activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void Hints()
    {
        LoadMain();
        Text texto = S<Text>("TextoAjuda");
        // The opening hint fades in: partway after 10 frames, fully opaque by frame 240, and gone
        // 60 frames later.
        Assert.StartsWith("Preciso sair dessa sala", texto.text);
        Keys(10);
        Assert.InRange(texto.color.a, 0.1f, 0.9f);
        Keys(230);
        Assert.Equal(1, texto.color.a);
        Keys(60);
        Assert.Equal(0, texto.color.a);

        // A new hint restarts the fade from near 0 and follows the same timing.
        Put(42, 35);
        Press(UpArrow);
        Assert.StartsWith("Esta cápsula", texto.text);
        Assert.InRange(texto.color.a, 0, 0.2f);
        Keys(240);
        Assert.Equal(1, texto.color.a);
        Keys(60);
        Assert.Equal(0, texto.color.a);
    }

    [Fact]
    public void Monster()
    {
        LoadMain();
        Play.Generator();
        GameObject monstro = O("Monstro");
        Assert.True(monstro.activeSelf);
        // With the generator on, the monster is awake. Standing at x 2.5 in room 41 for 130 frames
        // lets it come for the player, which deactivates the player and shows the losing end
        // screen.
        Put(41, 2.5f);
        Keys(130);
        Assert.True(monstro.transform.position.x > 0.5f);
        Assert.False(O("Jogador").activeSelf);
        Assert.True(O("TelaFim").activeSelf);
        Assert.False(S<Animator>("ImagemFim").GetBool("ganhou"));

        Press(Return);
        Assert.Equal((11, 0f), (Jogador.qualSalaPlayer, X("Jogador")));
        Assert.True(O("Jogador").activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void Pause()
    {
        LoadMain();
        GameObject jogador = O("Jogador");
        // Return during play opens the pause screen and camera. Held keys then move nothing, and a
        // second Return resumes the same player object without reloading.
        Press(Return);
        Assert.True(O("TelaPause").activeSelf);
        Assert.True(O("CameraPause").activeSelf);
        Assert.False(O("MainCamera").activeSelf);
        Keys(20, RightArrow);
        Assert.Equal(0f, X("Jogador"));
        Press(Return);
        Assert.Same(jogador, O("Jogador"));
        Assert.False(O("TelaPause").activeSelf);
        Assert.True(O("MainCamera").activeSelf);
        Keys(20, RightArrow);
        Assert.True(X("Jogador") > 1);
    }

    [Fact]
    public void Fog()
    {
        LoadMain();
        Transform nevoa = O("Nevoa").transform;
        // In room 41, the fog sinks to between -26 and -24.01. It stays frozen while paused, and
        // in room 11 it settles at (4.1574, -24) within 3 frames.
        Put(41, 18);
        Keys(100);
        Assert.InRange(nevoa.position.y, -26f, -24.01f);
        Press(Return);
        float y = nevoa.position.y;
        Keys(10);
        Assert.Equal(y, nevoa.position.y);
        Press(Return);
        Put(11, 0);
        Keys(3);
        Assert.Equal((4.1574f, -24f), (nevoa.position.x, nevoa.position.y));
    }
}
