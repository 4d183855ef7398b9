// Stands in for the engine's scenes: creates the objects of the Menu and Main scenes with their
// inspector values, as the scene files would, and registers them with the engine stand-in.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The objects of the scene now loaded, by name.
    /// </summary>
    public static Dictionary<string, GameObject> objects;
    /// <summary>
    /// The status line of the scene now loaded: what a player would see.
    /// </summary>
    public static Func<string> status;

    /// <summary>
    /// Makes the prefabs, outside the scenes, then registers scene 0 "Menu" and 1 "Main" and loads
    /// the menu.
    /// </summary>
    public static void Play()
    {
        GameObject flash = new GameObject("Flash");
        Box(flash, 2, 2, true);
        flash.AddComponent<scrFlash>();
        GameObject somFlash = new GameObject("SomFlash");
        AudioSource som = somFlash.AddComponent<AudioSource>();
        som.playOnAwake = true;
        som.length = 0.5f;
        somFlash.AddComponent<scrSomFlash>();
        GameObject[] ataques = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            ataques[i] = new GameObject("AtaqueFrame" + (i + 5)) { tag = "AttackFrameMonstro" };
            Box(ataques[i], 2, 2, true).offset = new Vector2(-1, 0);
            ataques[i].AddComponent<scrAttackMonstro>();
        }
        Engine.Play(("Menu", MenuScene), ("Main", () => MainScene(flash, somFlash, ataques)));
    }

    /// <summary>
    /// The y of a room's floor.
    /// </summary>
    public static float Floor(int room) => room < 20 ? 0 : room < 30 ? -8 : room < 40 ? -16 : -25;

    static GameObject Obj(string name, float x = 0, float y = 0, string tag = "Untagged")
    {
        GameObject gameObject = new GameObject(name) { tag = tag };
        gameObject.transform.position = new Vector3(x, y, 0);
        objects[name] = gameObject;
        return gameObject;
    }

    static BoxCollider2D Box(GameObject gameObject, float width, float height, bool trigger)
    {
        BoxCollider2D box = gameObject.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return box;
    }

    /// <summary>
    /// An object on a room's floor with a 1×2 trigger.
    /// </summary>
    static GameObject Trigger(string name, int room, float x, string tag = "Untagged")
    {
        GameObject gameObject = Obj(name, x, Floor(room), tag);
        Box(gameObject, 1, 2, true);
        return gameObject;
    }

    static GameObject Inactive(string name)
    {
        GameObject gameObject = Obj(name);
        gameObject.SetActive(false);
        return gameObject;
    }

    static string F(float value) => value.ToString("F2", CultureInfo.InvariantCulture);

    static void MenuScene()
    {
        objects = new Dictionary<string, GameObject>();
        GameObject filmadora = Obj("Filmadora");
        Animator start = Obj("Start").AddComponent<Animator>();
        Animator options = Obj("Options").AddComponent<Animator>();
        Animator exit = Obj("Exit").AddComponent<Animator>();
        scrMenu menu = Obj("Menu").AddComponent<scrMenu>();
        menu.start = start;
        menu.options = options;
        menu.exit = exit;
        menu.Filmadora = filmadora;
        status = () => "menu:" + (start.GetInteger("Selecionado Start") == 1 ? " Start" : "") + (exit.GetInteger("Selecionado Exit") == 1 ? " Exit" : "");
    }

    static void MainScene(GameObject flash, GameObject somFlash, GameObject[] ataques)
    {
        Dictionary<string, GameObject> o = objects = new Dictionary<string, GameObject>();
        foreach (var (sala, esquerda, direita) in new[] { (11, -5f, 16f), (12, 29f, 51f), (13, 52f, 74f), (21, -29f, -6f), (31, -29f, -6f), (41, -5f, 28f), (42, 29f, 62f) })
        {
            Box(Obj("Parede" + sala + "E", esquerda, Floor(sala)), 1, 4, false);
            Box(Obj("Parede" + sala + "D", direita, Floor(sala)), 1, 4, false);
        }

        GameObject jogador = Obj("Jogador", 0, 0, "Player");
        Box(jogador, 1, 2, false);
        jogador.AddComponent<Rigidbody2D>();
        jogador.AddComponent<Animator>().clips = new Dictionary<string, (float, string)[]>
        {
            ["animAttack"] = new[] { (0.1f, "TravaPlayer"), (0.2f, "SpawnFlashSprite"), (0.5f, "DestravaPlayer") },
            ["animAttackSemFlash"] = new[] { (0.1f, "TravaPlayer"), (0.5f, "DestravaPlayer") },
        };
        jogador.AddComponent<AudioSource>().length = 0.4f;
        jogador.AddComponent<SpriteRenderer>();
        scrJogador scriptJogador = jogador.AddComponent<scrJogador>();
        scrRegeneraStamina regeneraStamina = jogador.AddComponent<scrRegeneraStamina>();
        scrJogadorInteracaoValvulas interacaoValvulas = jogador.AddComponent<scrJogadorInteracaoValvulas>();
        scrJogadorTanqueOxigenio jogadorTanque = jogador.AddComponent<scrJogadorTanqueOxigenio>();
        scrComputadores computadores = jogador.AddComponent<scrComputadores>();

        scrArmário armario1 = Trigger("Armario1", 11, 3).AddComponent<scrArmário>();
        armario1.contemCargaFlash = true;
        scrPegarPilhas pilha = Trigger("Pilha", 11, 6).AddComponent<scrPegarPilhas>();
        scrEscada escada1 = Trigger("Escada1", 11, 10).AddComponent<scrEscada>();
        scrPortasPrimeiroCorredor portaCorredor = Trigger("PortaCorredor", 11, 14).AddComponent<scrPortasPrimeiroCorredor>();
        scrPorta portaVolta12 = Trigger("PortaVolta12", 12, 31).AddComponent<scrPorta>();
        scrArmário armario2 = Trigger("Armario2", 12, 36).AddComponent<scrArmário>();
        armario2.contemCrachaCientista = true;
        GameObject maquina = Trigger("MaquinaPasse", 12, 44);
        maquina.AddComponent<Animator>();
        scrMaquinaPasseLab maquinaPasse = maquina.AddComponent<scrMaquinaPasseLab>();
        scrPortaLab portaLab = Trigger("PortaLab", 12, 48).AddComponent<scrPortaLab>();
        scrPorta portaVolta13 = Trigger("PortaVolta13", 13, 54).AddComponent<scrPorta>();
        Trigger("ComputadorSenha", 13, 60, "pegasenha");
        scrSenha terminal = Trigger("Terminal", 13, 64).AddComponent<scrSenha>();
        GameObject tanqueOxigenio = Obj("TanqueOxigenio", 68, Floor(13), "TanqueOxigenio");
        tanqueOxigenio.AddComponent<Rigidbody2D>();
        Box(tanqueOxigenio, 1, 2, true);
        scrTanqueOxigenio tanque = tanqueOxigenio.AddComponent<scrTanqueOxigenio>();
        scrEscadaSobe escadaSobe21 = Trigger("EscadaSobe21", 21, -24).AddComponent<scrEscadaSobe>();
        scrPorta porta21 = Trigger("Porta21", 21, -10).AddComponent<scrPorta>();
        scrPorta porta31 = Trigger("Porta31", 31, -10).AddComponent<scrPorta>();
        scrEscada escada2 = Trigger("Escada2", 31, -24).AddComponent<scrEscada>();
        scrEscadaSobe escadaSobe41 = Trigger("EscadaSobe41", 41, -2).AddComponent<scrEscadaSobe>();
        Animator[] animValvulas = new Animator[3], luzes = new Animator[3];
        scrValvula[] valvulas = new scrValvula[3];
        for (int i = 0; i < 3; i++)
        {
            GameObject valvula = Trigger("Valvula" + (i + 1), 41, 2 + 2 * i, "Valvula" + (i + 1));
            animValvulas[i] = valvula.AddComponent<Animator>();
            animValvulas[i].clips["indiceAnim=1"] = new[] { (0.5f, "ParaAnimacao") };
            AudioSource audio = valvula.AddComponent<AudioSource>(), audioCorreto = valvula.AddComponent<AudioSource>();
            audio.length = audioCorreto.length = 0.3f;
            valvulas[i] = valvula.AddComponent<scrValvula>();
            valvulas[i].numeroCorreto = new[] { 2, 4, 1 }[i];
            valvulas[i].audioValvula = audio;
            valvulas[i].audioValvulaCorreto = audioCorreto;
        }
        for (int i = 0; i < 3; i++)
        {
            luzes[i] = Obj("Luz" + (i + 1), 2 + 2 * i, Floor(41)).AddComponent<Animator>();
        }
        Trigger("Alavanca", 41, 8, "Alavanca");
        scrMensagemFumaca avisoFumaca = Trigger("AvisoFumaca", 41, 10).AddComponent<scrMensagemFumaca>();
        GameObject fumaca = Obj("Fumaca", 13, Floor(41), "Fumaca");
        Box(fumaca, 3, 4, true);
        GameObject gerador = Trigger("Gerador", 41, 18, "Gerador");
        AudioSource audioGerador = gerador.AddComponent<AudioSource>();
        audioGerador.playOnAwake = audioGerador.loop = true;
        audioGerador.length = 2;
        audioGerador.enabled = false;
        scrGerador scriptGerador = gerador.AddComponent<scrGerador>();
        scrPortaCapsula portaCapsulas = Trigger("PortaCapsulas", 41, 26).AddComponent<scrPortaCapsula>();
        scrNevoa nevoa = Obj("Nevoa", 4.1574f, -24).AddComponent<scrNevoa>();
        nevoa.velocidade = 0.02f;
        GameObject monstro = Obj("Monstro", 0, Floor(41), "Monstro");
        Box(monstro, 1, 2, false);
        monstro.AddComponent<Rigidbody2D>();
        Animator animMonstro = monstro.AddComponent<Animator>();
        animMonstro.clips = new Dictionary<string, (float, string)[]>
        {
            ["MonsterEnter"] = new[] { (1f, "DesbloqueiaMovimento") },
            ["MonsterAttack"] = new[] { (0f, "BloqueiaMovimento"), (0.3f, "AttackFrame5"), (0.4f, "AttackFrame6"), (0.5f, "AttackFrame7"), (0.6f, "AttackFrame8"), (0.8f, "EndAttack") },
            ["Stunnado"] = new[] { (2f, "EndAttack") },
            ["MonsterLeave"] = new[] { (0f, "BloqueiaMovimento"), (1f, "TrocaDeSala") },
        };
        scrMonstro scriptMonstro = monstro.AddComponent<scrMonstro>();
        monstro.SetActive(false);
        scrPorta porta42 = Trigger("Porta42", 42, 31).AddComponent<scrPorta>();
        scrCápsulasQuebradas[] quebradas = { Trigger("CapsulaQuebrada1", 42, 35).AddComponent<scrCápsulasQuebradas>(), Trigger("CapsulaQuebrada2", 42, 39).AddComponent<scrCápsulasQuebradas>() };
        scrCápsulaFuncionando capsula = Trigger("CapsulaFuncionando", 42, 45).AddComponent<scrCápsulaFuncionando>();
        Trigger("ComputadorCapsula", 42, 50, "colocasenha");
        var posicoesGrades = new[] { (11, -2f), (11, 12f), (12, 33f), (12, 46f), (13, 57f), (13, 70f), (21, -27f), (21, -15f), (31, -27f), (31, -15f), (41, 0f), (41, 10f), (41, 16f), (41, 24f), (42, 33f), (42, 42f), (42, 55f), (42, 60f) };
        GameObject[] grades = new GameObject[posicoesGrades.Length];
        for (int i = 0; i < grades.Length; i++)
        {
            var (sala, x) = posicoesGrades[i];
            grades[i] = Obj("Grade" + (i + 1), x, Floor(sala));
            Box(grades[i], 1, 1, true);
            scrGrade grade = grades[i].AddComponent<scrGrade>();
            grade.salaAtual = sala;
            grade.scriptMonstro = scriptMonstro;
            grade.animatorMonstro = animMonstro;
        }
        scrPause pause = Obj("Pause").AddComponent<scrPause>();
        scrCamera camera = Obj("MainCamera").AddComponent<scrCamera>();
        GameObject cameraPause = Inactive("CameraPause"), cameraFim = Inactive("CameraFim"), filmadoraComputadores = Inactive("FilmadoraComputadores");
        GameObject telaUI = Obj("TelaUI");
        Text textoAjuda = Obj("TextoAjuda").AddComponent<Text>();
        Text contadorFlash = Obj("ContadorFlash").AddComponent<Text>();
        Slider barraStamina = Obj("BarraStamina").AddComponent<Slider>();
        Image escuridao = Obj("Escuridao").AddComponent<Image>();
        GameObject escuridaoSolta = Obj("EscuridaoSolta"), escuridaoPresa = Obj("EscuridaoPresa");
        // The pause screen is off until scrPause shows it.
        GameObject telaPause = Inactive("TelaPause"), imagemPause = Inactive("ImagemPause");
        GameObject telaFim = Obj("TelaFim"), imagemFim = Obj("ImagemFim");
        Animator animFim = imagemFim.AddComponent<Animator>();
        GameObject missoes = Obj("Missoes");
        scrMissões scriptMissoes = missoes.AddComponent<scrMissões>();
        scrFade fade = missoes.AddComponent<scrFade>();
        scrCongratulations congratulations = missoes.AddComponent<scrCongratulations>();
        scrGameOver gameOver = Obj("GameOver").AddComponent<scrGameOver>();

        scriptJogador.colliderFlash = flash;
        scriptJogador.somFlash = somFlash;
        scriptJogador.textoContadorFlash = contadorFlash;
        scriptJogador.barraStamina = barraStamina;
        scriptJogador.fundoEscuridao = escuridao;
        scriptJogador.scriptCamera = camera;
        interacaoValvulas.scriptGerador = scriptGerador;
        interacaoValvulas.scriptValvula1 = valvulas[0];
        interacaoValvulas.scriptValvula2 = valvulas[1];
        interacaoValvulas.scriptValvula3 = valvulas[2];
        interacaoValvulas.scriptJogador = scriptJogador;
        interacaoValvulas.scriptGameOver = gameOver;
        interacaoValvulas.animacaoLuz1 = luzes[0];
        interacaoValvulas.animacaoLuz2 = luzes[1];
        interacaoValvulas.animacaoLuz3 = luzes[2];
        interacaoValvulas.animValvula1 = animValvulas[0];
        interacaoValvulas.animValvula2 = animValvulas[1];
        interacaoValvulas.animValvula3 = animValvulas[2];
        interacaoValvulas.animMonstro = animMonstro;
        interacaoValvulas.Monstro = monstro;
        jogadorTanque.scriptTanqueOxigenio = tanque;
        jogadorTanque.scriptJogador = scriptJogador;
        jogadorTanque.scriptEscada1 = escada1;
        jogadorTanque.scriptEscada2 = escada2;
        computadores.filmadoraPrincipal = camera.gameObject;
        computadores.filmadoraComputadores = filmadoraComputadores;
        computadores.status = telaUI;
        computadores.scriptMissoes = scriptMissoes;
        foreach (scrArmário armario in new[] { armario1, armario2 })
        {
            armario.player = jogador;
            armario.playercode = scriptJogador;
            armario.scriptRegeneraStamina = regeneraStamina;
            armario.scriptMonstro = scriptMonstro;
            armario.scriptMissoes = scriptMissoes;
            armario.txtContadorFlash = contadorFlash;
        }
        pilha.scriptJogador = scriptJogador;
        pilha.textContaPilha = contadorFlash;
        foreach (var (escada, saida, sala) in new[] { (escada1, escadaSobe21, 21), (escada2, escadaSobe41, 41) })
        {
            escada.escadaDeSaída = saida.transform;
            escada.player = jogador;
            escada.scriptJogador = scriptJogador;
            escada.salaDestino = sala;
        }
        foreach (var (escada, saida, sala) in new[] { (escadaSobe21, escada1, 11), (escadaSobe41, escada2, 31) })
        {
            escada.escadaDeSaída = saida.transform;
            escada.player = jogador;
            escada.scriptJogador = scriptJogador;
            escada.scriptMissoes = scriptMissoes;
            escada.salaDestino = sala;
        }
        portaCorredor.portaDeSaída = portaVolta12.gameObject;
        portaCorredor.player = jogador;
        portaCorredor.scriptJogador = scriptJogador;
        portaCorredor.scriptMissões = scriptMissoes;
        portaCorredor.salaDestino = 12;
        foreach (var (porta, saida, sala) in new[] { (portaVolta12, portaCorredor.gameObject, 11), (portaVolta13, portaLab.gameObject, 12), (porta21, porta31.gameObject, 31), (porta31, porta21.gameObject, 21), (porta42, portaCapsulas.gameObject, 41) })
        {
            porta.portaDeSaída = saida;
            porta.player = jogador;
            porta.scriptJogador = scriptJogador;
            porta.salaDestino = sala;
        }
        maquinaPasse.scriptMissoes = scriptMissoes;
        portaLab.portaDeSaída = portaVolta13.gameObject;
        portaLab.player = jogador;
        portaLab.scriptJogador = scriptJogador;
        portaLab.scriptMissões = scriptMissoes;
        portaLab.salaDestino = 13;
        terminal.player = jogador;
        terminal.canvas = telaUI;
        terminal.playercode = scriptJogador;
        terminal.monstercode = scriptMonstro;
        terminal.camStandard = camera.gameObject;
        terminal.camPassword = filmadoraComputadores;
        terminal.scriptMissoes = scriptMissoes;
        tanque.playerTransform = jogador.transform;
        tanque.scriptJogadorTanqueOxigenio = jogadorTanque;
        avisoFumaca.scriptMissoes = scriptMissoes;
        scriptGerador.scriptMissoes = scriptMissoes;
        portaCapsulas.portaDeSaída = porta42.gameObject;
        portaCapsulas.player = jogador;
        portaCapsulas.scriptJogador = scriptJogador;
        portaCapsulas.scriptMissões = scriptMissoes;
        portaCapsulas.salaDestino = 42;
        nevoa.scriptJogador = scriptJogador;
        scriptMonstro.Player = jogador;
        scriptMonstro.scriptJogador = scriptJogador;
        scriptMonstro.AttackFrame5Collider = ataques[0];
        scriptMonstro.AttackFrame6Collider = ataques[1];
        scriptMonstro.AttackFrame7Collider = ataques[2];
        scriptMonstro.grades = grades;
        // The vision and attack points, at x 0 and 8 and at x 0 and 1.5 beside the monster.
        scriptMonstro.pontoInicioVisao = new Transform { position = new Vector3(0, Floor(41), 0) };
        scriptMonstro.pontoFimVisao = new Transform { position = new Vector3(8, Floor(41), 0) };
        scriptMonstro.pontoInicioAtaque = new Transform { position = new Vector3(0, Floor(41), 0) };
        scriptMonstro.pontoFimAtaque = new Transform { position = new Vector3(1.5f, Floor(41), 0) };
        scriptMonstro.scriptGameOver = gameOver;
        scriptMonstro.qualSalaMonstro = 41;
        foreach (scrCápsulasQuebradas quebrada in quebradas)
        {
            quebrada.scriptMissoes = scriptMissoes;
        }
        capsula.scriptMissoes = scriptMissoes;
        capsula.scriptTanqueOxigenio = tanque;
        pause.telaPause = telaPause;
        pause.mainCamera = camera.gameObject;
        pause.cameraPause = cameraPause;
        pause.imagemPause = imagemPause;
        pause.telaUI = telaUI;
        camera.Player = jogador;
        camera.scriptJogador = scriptJogador;
        camera.ajusteVertical = 1;
        camera.escuridaoCameraSolta = escuridaoSolta;
        camera.escuridaoCameraPresa = escuridaoPresa;
        scriptMissoes.tempoAtéSumir = 5;
        scriptMissoes.textoAjuda = textoAjuda;
        fade.telaCanvas = telaUI;
        fade.textoAjuda = textoAjuda;
        fade.cores = new[] { new Color(1, 1, 1, 0), new Color(1, 1, 1, 1) };
        congratulations.telaGameOver = gameOver.telaGameOver = telaFim;
        congratulations.mainCamera = gameOver.mainCamera = camera.gameObject;
        congratulations.cameraGameOver = gameOver.cameraGameOver = cameraFim;
        congratulations.imagemGameOver = gameOver.imagemGameOver = imagemFim;
        congratulations.telaUI = gameOver.telaUI = telaUI;
        congratulations.animGameOver = gameOver.animGameOver = animFim;

        status = () =>
        {
            Vector3 p = jogador.transform.position;
            GameObject filmadora = new[] { camera.gameObject, cameraPause, cameraFim, filmadoraComputadores }.FirstOrDefault(c => c.activeSelf);
            string linha = $"room {scriptJogador.qualSalaPlayer} x {F(p.x)} y {F(p.y)} facing {(scriptJogador.olhandoDireita ? "right" : "left")}"
                + $" stamina {scriptJogador.staminaAtual.ToString("F0", CultureInfo.InvariantCulture)} flash {contadorFlash.text}"
                + $" camera {filmadora?.name} {F(filmadora?.transform.position.x ?? 0)} dark {(escuridaoPresa.activeSelf ? "held" : "free")}"
                + $" | \"{textoAjuda.text}\" alpha {F(textoAjuda.color.a)}";
            if (!jogador.GetComponent<SpriteRenderer>().enabled)
            {
                linha += " | hidden";
            }
            if (telaPause.activeSelf)
            {
                linha += " | PAUSE";
            }
            if (telaFim.activeSelf)
            {
                linha += animFim.GetBool("ganhou") ? " | CONGRATULATIONS" : " | GAME OVER";
            }
            if (scriptJogador.qualSalaPlayer == 41)
            {
                linha += " | valves " + string.Join(" ", valvulas.Select(v => v.numeroAtual)) + " lights " + string.Join(" ", luzes.Select(l => l.GetInteger("indiceAnim")))
                    + (GameObject.FindWithTag("Fumaca") == fumaca ? " smoke" : "") + $" fog y {F(nevoa.transform.position.y)}";
            }
            if (GameObject.FindWithTag("TanqueOxigenio") == tanqueOxigenio)
            {
                linha += $" | tank x {F(tanqueOxigenio.transform.position.x)} y {F(tanqueOxigenio.transform.position.y)}" + (tanque.TanquePickado ? " carried" : "");
            }
            if (monstro.activeSelf)
            {
                linha += $" | monster room {scriptMonstro.qualSalaMonstro} x {F(monstro.transform.position.x)}" + (scriptMonstro.movimentoBloqueado ? " blocked" : "");
            }
            string[] sons = UnityEngine.Object.FindObjectsOfType<AudioSource>().Where(a => a.isPlaying).Select(a => a.gameObject.name).Distinct().ToArray();
            if (sons.Length > 0)
            {
                linha += " | sound " + string.Join(" ", sons);
            }
            return linha;
        };
    }
}
