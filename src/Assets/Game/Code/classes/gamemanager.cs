/*
 * Runs a multiple-choice quiz screen in either a fixed 40-question test mode or a per-category
 * training mode, with questions taken from the listq component on objcontent. loadquestion picks
 * the mode, resets state and loads every question image; loadimg then calls nextq to show the
 * first question. In test mode, nextq records each answer as a comma string, advances on a
 * 40-second timer or on demand, and calls quizover after the last question, which scores, saves
 * and switches to a review pass. In training mode, nextq alternates between revealing the correct
 * answers and advancing. Fields such as qnbr, ans, over and the shared counter i are read and
 * written by several methods.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using TMPro;
using System.IO;

public class gamemanager : MonoBehaviour
{
    public GameObject objcontent;
    public GameObject objquestionnbr;
    public GameObject objquestion;
    public GameObject objimage;
    public GameObject objtimer;
    public GameObject objtimertxt;
    public GameObject objqustion2;
    public GameObject objquestion2txt;
    public GameObject objnexterror;
    public GameObject objbtninfo;
    public GameObject panelinfo;
    public GameObject objtxtinfo;
    public GameObject objads;
    public GameObject objresult;
    public GameObject objsoundwin;
    public GameObject objsoundloose;
    public GameObject objtrainover;

    public GameObject[] objanswerstxt;
    public GameObject[] objanswers;
    public GameObject[] objchecked;

    /// <summary>
    /// Index of the question on screen; it is -1 before the first question, so the first nextq call
    /// moves it to 0.
    /// </summary>
    private int qnbr;
    private int qmax = 10;
    /// <summary>
    /// Loop counter shared by nextq, nexterror, quizover and others, so its value does not survive
    /// a call to any of them.
    /// </summary>
    private int i;

    /// <summary>
    /// Checked state of the four answer boxes for the current question, toggled by click and
    /// cleared when a question is shown.
    /// </summary>
    private bool[] ans = new bool[4];

    /// <summary>
    /// Vertical slots for normal questions; answer buttons are shuffled across the first N entries,
    /// where N is the number of answers.
    /// </summary>
    private int[] listposy = new int[] { 130, -50, -230, -410 };
    /// <summary>
    /// Vertical slots for true/false layouts: entries 0 and 1 hold the first pair, entries 2 and 3
    /// the second.
    /// </summary>
    private int[] listposy2 = new int[] { 155, 0, -290, -445 };

    public Sprite spriteon;
    public Sprite spriteoff;
    public Sprite spriteinfoon;
    public Sprite spriteinfooff;

    private bool over;
    private bool infoon;

    private bool istraining;
    /// <summary>
    /// In training, true means the next nextq call advances to a new question; false means it
    /// reveals the correct answers to the current one.
    /// </summary>
    private bool before;

    /// <summary>
    /// Counts nextq calls; when it reaches 12 it resets and showinter.goshowads is called.
    /// </summary>
    private int ads;
    public Sprite spritelogo;

    private float timeend;

    /// <summary>
    /// One string per question, holding the chosen 1-based answer numbers joined by commas, for
    /// example "2,4", or empty if none was checked.
    /// </summary>
    private string[] playerans = new string[40];

    public Sprite[] spritesimage;

    /// <summary>
    /// Separate counter for loadimg, because the nextq it calls reuses i.
    /// </summary>
    private int ii;

    private bool saved;

    /// <summary>
    /// -1 selects test mode with qmax fixed at 40; any other value loads that category, and qmax
    /// and playerans are sized from the number of selected questions.
    /// </summary>
    public void loadquestion(int val)
    {
        if (val == -1)
        {
            objcontent.GetComponent<listq>().loadquestiontest();
            qmax = 40;
            before = true;
            istraining = false;
        }
        else
        {
            objcontent.GetComponent<listq>().loadcat(val);
            qmax = objcontent.GetComponent<listq>().qslctd.Length;
            playerans = new string[objcontent.GetComponent<listq>().qslctd.Length];
            istraining = true;
            before = true;
        }
        Debug.Log("nbr de question : " + qmax);
        spritesimage = new Sprite[qmax];
        ads = 0;
        qnbr = -1;
        over = false;
        infoon = false;
        // Loads the images and, through loadimg, shows the first question, so this must come after
        // the state reset above.
        loadimg();
    }

    /// <summary>
    /// Starting after the current question, finds the first question whose recorded answer string
    /// differs from goodr, then shows it in the review pass.
    /// </summary>
    public void nexterror()
    {
        i = qnbr + 1;
        while (i < qmax)
        {
            if (playerans[i] != objcontent.GetComponent<listq>().qslctd[i].goodr)
            {
                // Set one below the wrong question because nextq increments qnbr before showing
                // it; setting i to 100 ends the loop. Example: qnbr 3 and a mismatch at 6 give
                // qnbr 5, then nextq shows question 6.
                qnbr = i - 1;
                i = 100;
            }
            i++;
        }
        // i equals qmax only when the scan ran to the end without a mismatch.
        if (i == qmax)
        {
            quizover();
        }
        else
        {
            nextq();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The countdown only runs while the quiz is in progress and the timer is visible.
        if (!over && objtimer.active)
        {
            if (Time.time > timeend)
            {
                objtimer.SetActive(false);
                nextq();
            }
            else
            {
                // Remaining time is truncated to whole seconds, so 12.7 seconds left shows as
                // "12".
                objtimertxt.GetComponent<TextMeshProUGUI>().text = ((int)(timeend - Time.time)).ToString();
            }
        }
    }

    public void nextq()
    {
        // Calls made during the review add 3 in total, so ads are reached sooner there.
        ads++;
        if (over)
        {
            ads += 2;
        }

        if (ads >= 12)
        {
            ads = 0;
            objads.GetComponent<showinter>().goshowads();
        }
        // Training, advancing step: clears the green highlights and checks left from the reveal,
        // hides the info button, then falls through to show the next question unless the last one
        // was already done.
        if (istraining && before)
        {
            before = false;
            objbtninfo.SetActive(false);
            //empech clique sur info
            for (i = 0; i < 4; i++)
            {
                objanswers[i].GetComponent<Image>().color = new Color(0f, 0f, 0f, 0f);
                objchecked[i].GetComponent<Image>().sprite = spriteoff;
            }
            if (qnbr >= (qmax - 1))
            {
                objtrainover.SetActive(true);
                return;
            }
        }
        else if (istraining)
        {
            // Training, reveal step: the 1-based answer string is built the same way as for the
            // test, and the correct answers are shown without moving to the next question.
            string strpans = string.Empty;
            if (ans[0])
            {
                strpans = "1";
            }
            for (i = 1; i < 4; i++)
            {
                if (ans[i] && strpans != string.Empty)
                {
                    strpans += "," + (i + 1).ToString();
                }
                else if (ans[i])
                {
                    strpans = (i + 1).ToString();
                }
            }
            objtimer.SetActive(false);
            showtraininganswer(strpans);
            return;
        }

        if (!over)
        {
            objtimer.SetActive(true);
        }
        else
        {
            objtimer.SetActive(false);
        }

        // Records the answer to the question being left, before qnbr moves on; skipped for the
        // first call (qnbr -1) and during the review.
        if (!over && qnbr >= 0)
        {
            string strans = string.Empty;
            if (ans[0])
            {
                strans = "1";
            }
            for (i = 1; i < 4; i++)
            {
                // Builds the numbers in ascending order, so checked boxes 2 and 4 give "2,4";
                // quizover compares this string to goodr exactly.
                if (ans[i] && strans != string.Empty)
                {
                    strans += "," + (i + 1).ToString();
                }
                else if (ans[i])
                {
                    strans = (i + 1).ToString();
                }
            }
            playerans[qnbr] = strans;
        }
        //reset elements
        qnbr++;
        // Each question gets 40 seconds, after which Update calls nextq.
        timeend = Time.time + 40f;

        // In test mode, leaving the last question ends the quiz instead of showing a new one.
        if (!istraining && qnbr >= qmax)
        {
            Debug.Log("OOOOOVVVVV");
            quizover();
            return;
        }

        objquestionnbr.GetComponent<TextMeshProUGUI>().text = (qnbr + 1).ToString() + "/" + qmax.ToString();
        objquestion.GetComponent<TextMeshProUGUI>().text = objcontent.GetComponent<listq>().qslctd[qnbr].question;
        objimage.GetComponent<Image>().sprite = spritesimage[qnbr];
        // Answers are stored as one string separated by '$'.
        string[] ansarray = objcontent.GetComponent<listq>().qslctd[qnbr].answer.Split('$');

        // An empty question2 marks a normal question; any other value marks a true/false layout
        // with a second question line.
        if (objcontent.GetComponent<listq>().qslctd[qnbr].question2 == string.Empty)
        {
            //question normal
            objqustion2.SetActive(false);
            for (i = 0; i < 4; i++)
            {
                ans[i] = false;
                objchecked[i].GetComponent<Image>().sprite = spriteoff;
                // Buttons beyond the number of answers are hidden, so a question with 3 answers
                // hides the fourth.
                if (ansarray.Length > i)
                {
                    objanswers[i].SetActive(true);
                    objanswerstxt[i].GetComponent<TextMeshProUGUI>().text = ansarray[i];
                }
                else
                {
                    objanswers[i].SetActive(false);
                }
            }
            //change position
            int[] randomlist = new int[] { -1, -1, -1, -1 };
            // Gives each visible answer a distinct slot. With 3 answers, button 0 might get slot
            // 2, then buttons 1 and 2 redraw until they land on slots not taken, such as 0 and 1.
            randomlist[0] = Random.Range(0, ansarray.Length);
            objanswers[0].GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, listposy[randomlist[0]]);

            for (i = 1; i < ansarray.Length; i++)
            {
                int pos = Random.Range(0, ansarray.Length);
                // Unfilled entries stay -1, so comparing against all three earlier entries also
                // works for the second and third buttons.
                while (pos == randomlist[0] || pos == randomlist[1] || pos == randomlist[2])
                {
                    pos = Random.Range(0, ansarray.Length);
                }
                randomlist[i] = pos;
                objanswers[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, listposy[pos]);
            }
        }
        else
        {
            //question v/f
            objqustion2.SetActive(true);
            for (i = 0; i < 4; i++)
            {
                ans[i] = false;
                objanswers[i].SetActive(true);
                objchecked[i].GetComponent<Image>().sprite = spriteoff;
                // This layout always uses four answers, so the answer string is expected to split
                // into at least four parts.
                objanswerstxt[i].GetComponent<TextMeshProUGUI>().text = ansarray[i];
            }
            objquestion2txt.GetComponent<TextMeshProUGUI>().text = objcontent.GetComponent<listq>().qslctd[qnbr].question2;
            //change position
            int randomv = Random.Range(0, 2);
            if (randomv == 0)
            {
                objanswers[0].GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, listposy2[0]);
                objanswers[1].GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, listposy2[1]);
            }
            else
            {
                objanswers[0].GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, listposy2[1]);
                objanswers[1].GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, listposy2[0]);
            }
            randomv = Random.Range(0, 2);
            if (randomv == 0)
            {
                objanswers[2].GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, listposy2[2]);
                objanswers[3].GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, listposy2[3]);
            }
            else
            {
                objanswers[2].GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, listposy2[3]);
                objanswers[3].GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, listposy2[2]);
            }
        }
        // In the review pass, shows the player's recorded checks and colours the correct buttons
        // green.
        if (over)
        {
            string[] goodans = objcontent.GetComponent<listq>().qslctd[qnbr].goodr.Split(',');
            string[] playans = playerans[qnbr].Split(',');
            for (i = 0; i < 4; i++)
            {
                objanswers[i].GetComponent<Image>().color = new Color(0f, 0f, 0f, 0f);
                objchecked[i].GetComponent<Image>().sprite = spriteoff;
            }
            if (playerans[qnbr] != string.Empty)
            {
                for (i = 0; i < playans.Length; i++)
                {
                    // Answer numbers are 1-based, so "3" checks box index 2.
                    objchecked[int.Parse(playans[i]) - 1].GetComponent<Image>().sprite = spriteon;
                }
            }
            Debug.Log(objcontent.GetComponent<listq>().qslctd[qnbr].goodr);
            for (i = 0; i < goodans.Length; i++)
            {
                Debug.Log(goodans[i]);
                objanswers[int.Parse(goodans[i]) - 1].GetComponent<Image>().color = new Color(0f, 1f, 0f, 1f);
            }
        }
    }

    /// <summary>
    /// Toggles one answer box; ignored once the quiz is over, so recorded answers cannot change
    /// during the review.
    /// </summary>
    public void click(int val)
    {
        if (over)
        {
            return;
        }
        if (ans[val])
        {
            objchecked[val].GetComponent<Image>().sprite = spriteoff;
            ans[val] = false;
        }
        else
        {
            objchecked[val].GetComponent<Image>().sprite = spriteon;
            ans[val] = true;
        }
    }

    /// <summary>
    /// The explanation text is set only when the panel opens, from the question on screen at that
    /// moment.
    /// </summary>
    public void clickinfo()
    {
        if (infoon)
        {
            infoon = false;
            objbtninfo.GetComponent<Image>().sprite = spriteinfooff;
        }
        else
        {
            infoon = true;
            objbtninfo.GetComponent<Image>().sprite = spriteinfoon;
            objtxtinfo.GetComponent<TextMeshProUGUI>().text = objcontent.GetComponent<listq>().qslctd[qnbr].explanation;
        }
        panelinfo.SetActive(infoon);
    }

    void showtraininganswer(string strval)
    {
        // Setting before makes the next nextq call advance instead of revealing again.
        before = true;
        objbtninfo.SetActive(true);
        string[] goodans = objcontent.GetComponent<listq>().qslctd[qnbr].goodr.Split(',');
        for (i = 0; i < goodans.Length; i++)
        {
            objanswers[int.Parse(goodans[i]) - 1].GetComponent<Image>().color = new Color(0f, 1f, 0f, 1f);
        }
    }

    /// <summary>
    /// Scores the test by exact string match of each recorded answer against goodr, saves the
    /// score, shows the result popup, then restarts at question 0 in review mode.
    /// </summary>
    void quizover()
    {
        over = true;
        // Stores the current local date and time as a string.
        PlayerPrefs.SetString("codedelaroutelasttest", System.DateTime.Now.ToString());
        int nbrtoshow = 0;
        for (i = 0; i < qmax; i++)
        {
            if (playerans[i] == objcontent.GetComponent<listq>().qslctd[i].goodr)
            {
                nbrtoshow++;
            }
        }
        Debug.Log("Game over, result = " + nbrtoshow + "/" + qmax);
        savescore(nbrtoshow);
        // savescore has already incremented the finished-test count, so the number in the message
        // is that new count plus one.
        SA.Common.Pattern.Singleton<UM_NotificationController>.Instance.ScheduleLocalNotification("Code de la route", "Test blanc #" +
                                                                                                  (PlayerPrefs.GetInt("codedelaroutetestfinished") + 1).ToString() +
                                                                                                  " disponible! Reviens t'entrainer", 7300);
        objresult.SetActive(true);
        objresult.GetComponent<manageresultscreen>().setuppop(nbrtoshow);
        objnexterror.SetActive(true);
        objbtninfo.SetActive(true);
        // Reset to -1 so nextq, now seeing over set, shows question 0 for review without recording
        // an answer.
        qnbr = -1;
        nextq();
    }

    /// <summary>
    /// Saves at most one score per component instance, because saved is never cleared.
    /// </summary>
    void savescore(int val)
    {
        if (saved)
        {
            return;
        }
        saved = true;

        if (!PlayerPrefs.HasKey("codedelaroutetestfinished"))
        {
            // The first score goes to index 0; later ones go to the index equal to the previous
            // count, so with 3 finished tests the score goes to stats3 and the count becomes 4.
            PlayerPrefs.SetInt("codedelaroutestats0", val);
            PlayerPrefs.SetInt("codedelaroutetestfinished", 1);
        }
        else
        {
            int nbrfinished = PlayerPrefs.GetInt("codedelaroutetestfinished");
            PlayerPrefs.SetInt("codedelaroutestats" + nbrfinished, val);
            nbrfinished++;
            PlayerPrefs.SetInt("codedelaroutetestfinished", nbrfinished);
        }
    }

    /// <summary>
    /// Loads every question image from Resources in order; the path "imgquestion/null" uses
    /// spritelogo instead.
    /// </summary>
    void loadimg()
    {
        bool hasstart = false;
        for (ii = 0; ii < qmax; ii++)
        {
            // The check runs at the start of each pass, so the first question is shown on the pass
            // after images 0 to 5 are all loaded and non-null, and at most once.
            if (!hasstart && spritesimage[0] != null && spritesimage[1] != null && spritesimage[2] != null
                && spritesimage[3] != null && spritesimage[4] != null && spritesimage[5] != null)
            {
                nextq();
                hasstart = true;
            }
            string strfile = objcontent.GetComponent<listq>().qslctd[ii].image; 
            if (strfile == "imgquestion/null")
            {
                Debug.Log("Image null : " + ii);
                spritesimage[ii] = spritelogo;
            }
            else
            {
                spritesimage[ii] = Resources.Load<Sprite>(strfile);
            }
        }
    }

    /// <summary>
    /// Writes the texture as PNG to the given path and marks that path as saved with a PlayerPrefs
    /// flag.
    /// </summary>
    void saveimg(Texture2D texture, string filename)
    {
        Debug.Log("SAVE : " + filename);
        File.WriteAllBytes(filename, texture.EncodeToPNG());
        PlayerPrefs.SetInt(filename, 1);
    }

    void LoadTextureToFile(string filename, int val)
    {
        Debug.Log("ALREADY SAVED + LOADING : " + filename);
        // Files are read from the folder one level above Application.dataPath.
        if (File.Exists(Application.dataPath + "/../" + filename))
        {
            byte[] data = File.ReadAllBytes(Application.dataPath + "/../" + filename);
            Texture2D texture = new Texture2D(1, 1);
            texture.LoadImage(data);
            // A texture 50 pixels or smaller on either side is treated as a bad image and
            // downloaded again.
            if (texture.width <= 50 || texture.height <= 50)
            {
                StartCoroutine(reloadimg(filename, val));
            }
            else
            {
                // The pivot is the sprite's bottom-left corner.
                spritesimage[val] = Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), Vector2.zero);
            }
        }
        else
        {
            Debug.Log("DO NOT EXIST");
            StartCoroutine(reloadimg(filename, val));
        }
    }

    IEnumerator reloadimg(string filename, int val)
    {
        Debug.Log("RELOAD IMAGE " + filename);
        // Clears the saved flag first, so a failed download does not leave the file marked as
        // saved.
        PlayerPrefs.DeleteKey(filename);
        string url = "http://www.quizimages.example/codedelaroute/imgquestion/" + filename;
        Debug.Log("Download image " + val + " -> url : " + url);
        WWW www = new WWW(url);
        // Waits until the request finishes; the rest of this coroutine runs on a later frame.
        yield return www;
        if (!string.IsNullOrEmpty(www.error))
        {
            error(val);
        }
        else
        {
            spritesimage[val] = Sprite.Create(www.texture, new Rect(0f, 0f, www.texture.width, www.texture.height), Vector2.zero);
            // A downloaded image 50 pixels or smaller on either side is cleared again through
            // error instead of being saved.
            if (www.texture.width <= 50 || www.texture.height <= 50)
            {
                error(val);
            }
            else
            {
                saveimg(www.texture, filename);
            }
        }
    }

    void error(int val)
    {
        Debug.Log("ERROR LOAD IMG " + val);
        // A null sprite shows no image for that question, and if it is one of the first six it
        // stops loadimg's start check from passing.
        spritesimage[val] = null;
    }
}
