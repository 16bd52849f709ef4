// Does the engine's part: builds the scene, calls Start and Update, and turns typed commands into clicks.
using System;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Program
{
    /// <summary>
    /// Creates every object gamemanager reads or writes, each with only the component that this
    /// host and the tests query. It then hides the optional panels and sends Start to the content
    /// object. Nothing has a parent, so position and visibility are just fields that show reads
    /// back.
    /// </summary>
    public static gamemanager buildscene()
    {
        GameObject objcontent = new GameObject("content");
        objcontent.AddComponent<listq>();
        gamemanager gm = new GameObject("gamemanager").AddComponent<gamemanager>();
        gm.objcontent = objcontent;
        gm.objquestionnbr = text("questionnbr");
        gm.objquestion = text("question");
        gm.objimage = new GameObject("image");
        gm.objimage.AddComponent<Image>();
        gm.objtimer = new GameObject("timer");
        gm.objtimertxt = text("timertxt");
        gm.objqustion2 = new GameObject("question2");
        gm.objquestion2txt = text("question2txt");
        gm.objnexterror = new GameObject("nexterror");
        gm.objbtninfo = new GameObject("btninfo");
        gm.objbtninfo.AddComponent<Image>();
        gm.panelinfo = new GameObject("panelinfo");
        gm.objtxtinfo = text("txtinfo");
        gm.objads = new GameObject("ads");
        gm.objads.AddComponent<showinter>();
        gm.objresult = new GameObject("result");
        gm.objresult.AddComponent<manageresultscreen>().objtxtresult = text("txtresult");
        gm.objtrainover = new GameObject("trainover");
        gm.objanswerstxt = new GameObject[4];
        gm.objanswers = new GameObject[4];
        gm.objchecked = new GameObject[4];
        // Four answer slots, indexed 0 to 3. The typed keys and the printed numbers are these
        // indices plus one.
        for (int i = 0; i < 4; i++)
        {
            gm.objanswerstxt[i] = text("answertxt" + i);
            gm.objanswers[i] = new GameObject("answer" + i);
            gm.objanswers[i].AddComponent<Image>();
            gm.objanswers[i].AddComponent<RectTransform>();
            gm.objchecked[i] = new GameObject("checked" + i);
            gm.objchecked[i].AddComponent<Image>();
        }
        gm.spriteon = sprite("on");
        gm.spriteoff = sprite("off");
        gm.spriteinfoon = sprite("infoon");
        gm.spriteinfooff = sprite("infooff");
        gm.spritelogo = sprite("logo");
        // These start hidden, so show lists the info button, the next-error button, the result and
        // the end of training only once the game turns them on.
        gm.objbtninfo.SetActive(false);
        gm.panelinfo.SetActive(false);
        gm.objnexterror.SetActive(false);
        gm.objresult.SetActive(false);
        gm.objtrainover.SetActive(false);
        // Takes the engine's place in calling Start on the content object's components. It must
        // run before loadquestion, and the tests read listqs right after buildscene returns.
        objcontent.SendMessage("Start");
        return gm;
    }

    static GameObject text(string name)
    {
        GameObject obj = new GameObject(name);
        obj.AddComponent<TextMeshProUGUI>();
        return obj;
    }

    static Sprite sprite(string name)
    {
        // Each call makes a new 1×1 sprite, so spriteon and spriteoff are told apart by reference,
        // which is how show and the tests tell a ticked answer. The name is printed when the
        // sprite is the question image.
        Sprite spr = Sprite.Create(new Texture2D(1, 1), new Rect(0f, 0f, 1f, 1f), Vector2.zero);
        spr.name = name;
        return spr;
    }

    public static string txt(GameObject obj)
    {
        return obj.GetComponent<TextMeshProUGUI>().text;
    }

    public static void Main(string[] args)
    {
        Stopwatch clock = Stopwatch.StartNew();
        gamemanager gm = buildscene();
        // With no argument, -1 starts the 40-question test. A number such as 2 starts a
        // ten-question training on that category, as gametests checks. A non-numeric argument
        // makes int.Parse throw.
        gm.loadquestion(args.Length > 0 ? int.Parse(args[0]) : -1);
        show(gm);
        string line = Console.ReadLine();
        while (line != null && line != "q")
        {
            // Time moves only when a line is typed: Update runs once per command with Time.time at
            // the real seconds since launch, so a timer that ran out while waiting is handled on
            // the next input.
            Time.time = (float)clock.Elapsed.TotalSeconds;
            gm.gameObject.SendMessage("Update");
            // Keys '1' to '4' map to answers 0 to 3, so "2" clicks answer 1. A key whose answer
            // object is hidden is ignored, as is any longer line.
            if (line.Length == 1 && line[0] >= '1' && line[0] <= '4' && gm.objanswers[line[0] - '1'].active)
            {
                gm.click(line[0] - '1');
            }
            else if (line == "v")
            {
                gm.nextq();
            }
            else if (line == "i" && gm.objbtninfo.active)
            {
                gm.clickinfo();
            }
            else if (line == "e" && gm.objnexterror.active)
            {
                gm.nexterror();
            }
            show(gm);
            line = Console.ReadLine();
        }
    }

    static void show(gamemanager gm)
    {
        Console.WriteLine("---- Question " + txt(gm.objquestionnbr) + (gm.objtimer.active ? "   temps : " + txt(gm.objtimertxt) : ""));
        Console.WriteLine(txt(gm.objquestion));
        if (gm.objqustion2.active)
        {
            Console.WriteLine(txt(gm.objquestion2txt));
        }
        Sprite img = gm.objimage.GetComponent<Image>().sprite;
        Console.WriteLine("[image " + (img == null ? "aucune" : img.name) + "]");
        bool[] done = new bool[4];
        for (int row = 0; row < 4; row++)
        {
            int top = -1;
            for (int i = 0; i < 4; i++)
            {
                // Each row takes the unprinted active answer with the highest y, higher y meaning
                // higher on screen, so answers print top to bottom whatever their index. Hidden
                // answers are never picked, which leaves their rows unprinted.
                if (!done[i] && gm.objanswers[i].active && (top < 0 || y(gm, i) > y(gm, top)))
                {
                    top = i;
                }
            }
            if (top >= 0)
            {
                done[top] = true;
                Color col = gm.objanswers[top].GetComponent<Image>().color;
                // The leading number is the index plus one (the key to type), not the row. "(bonne
                // réponse)" marks a colour with r 0 and g 1, the same check the tests use for
                // green.
                Console.WriteLine((top + 1) + " " + (gm.objchecked[top].GetComponent<Image>().sprite == gm.spriteon ? "[x] " : "[ ] ")
                    + txt(gm.objanswerstxt[top]) + (col.r == 0f && col.g == 1f ? "   (bonne réponse)" : ""));
            }
        }
        if (gm.panelinfo.active)
        {
            Console.WriteLine("Info : " + txt(gm.objtxtinfo));
        }
        if (gm.objresult.active)
        {
            Console.WriteLine("Résultat : " + txt(gm.objresult.GetComponent<manageresultscreen>().objtxtresult));
        }
        if (gm.objtrainover.active)
        {
            Console.WriteLine("Entraînement terminé !");
        }
        Console.WriteLine("Boutons : v valider" + (gm.objbtninfo.active ? ", i info" : "") + (gm.objnexterror.active ? ", e erreur suivante" : "") + ", q quitter");
    }

    static float y(gamemanager gm, int i)
    {
        return gm.objanswers[i].GetComponent<RectTransform>().anchoredPosition.y;
    }
}
