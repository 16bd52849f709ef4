/*
 * Xunit tests that play gamemanager as a player would, through click, nextq, nexterror, clickinfo
 * and Update sent by message. They check the texts, colours, ticks and PlayerPrefs read back from
 * the scene that Program.buildscene makes. Each test gets a fresh scene from the constructor.
 * Time.time and the PlayerPrefs dictionary are static and shared, so the constructor resets them
 * and parallel runs are turned off.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class gametests
{
    gamemanager gm;
    listq content;

    public gametests()
    {
        Time.time = 0f;
        // Clears the keys the tests read, so an earlier test's score can't leak in.
        PlayerPrefs.DeleteKey("codedelaroutetestfinished");
        PlayerPrefs.DeleteKey("codedelaroutestats0");
        gm = Program.buildscene();
        content = gm.objcontent.GetComponent<listq>();
    }

    bool ticked(int i)
    {
        return gm.objchecked[i].GetComponent<Image>().sprite == gm.spriteon;
    }

    bool green(int i)
    {
        Color col = gm.objanswers[i].GetComponent<Image>().color;
        return col.r == 0f && col.g == 1f;
    }

    /// <summary>
    /// Maps "1" to "2" and anything else to "1". For a good set like "1,3" this ticks only part of
    /// it, which must score as wrong for whitetest's 20/40 to hold.
    /// </summary>
    static string wrong(string goodr)
    {
        return goodr == "1" ? "2" : "1";
    }

    // ticks what choose gives for each of the 40 questions (answer numbers joined by ',') and validates it
    string[] play(Func<int, string, string> choose)
    {
        string[] ticks = new string[40];
        for (int q = 0; q < 40; q++)
        {
            ticks[q] = choose(q, content.qslctd[q].goodr);
            // Answer numbers are 1-based and click takes an index. An empty choice clicks nothing,
            // leaving the question unticked.
            foreach (string part in ticks[q].Split(',', StringSplitOptions.RemoveEmptyEntries))
            {
                gm.click(int.Parse(part) - 1);
            }
            gm.nextq();
        }
        return ticks;
    }

    // the good answers of question q are green and the ticks are those given (answer numbers joined by ',')
    void assertanswers(int q, string ticks)
    {
        for (int i = 0; i < 4; i++)
        {
            string nbr = (i + 1).ToString();
            Assert.Equal(Array.IndexOf(content.qslctd[q].goodr.Split(','), nbr) >= 0, green(i));
            Assert.Equal(Array.IndexOf(ticks.Split(','), nbr) >= 0, ticked(i));
        }
    }

    void assertshown(int q, string ticks)
    {
        Assert.Equal((q + 1) + "/40", Program.txt(gm.objquestionnbr));
        assertanswers(q, ticks);
    }

    [Fact]
    public void whitetest_scores_saves_and_reviews()
    {
        gm.loadquestion(-1);
        Assert.Equal("1/40", Program.txt(gm.objquestionnbr));
        Assert.Equal(40, new HashSet<listquestion>(content.qslctd).Count);
        // Odd questions right and even ones wrong gives 20/40, below the 35 needed. It is saved as
        // stats0 = 20 with the finished flag at 1, and review reopens question 1 with its ticks.
        string[] ticks = play((q, goodr) => q % 2 == 1 ? goodr : wrong(goodr));
        Assert.True(gm.objresult.active);
        Assert.Equal("20/40\nTest échoué, il faut 35/40.", Program.txt(gm.objresult.GetComponent<manageresultscreen>().objtxtresult));
        Assert.Equal(20, PlayerPrefs.GetInt("codedelaroutestats0"));
        Assert.Equal(1, PlayerPrefs.GetInt("codedelaroutetestfinished"));
        Assert.True(gm.objnexterror.active && gm.objbtninfo.active);
        assertshown(0, ticks[0]);
    }

    [Fact]
    public void training_shows_answers_and_explanations_then_ends()
    {
        gm.loadquestion(2);
        Assert.Equal(10, content.qslctd.Length);
        for (int q = 0; q < 10; q++)
        {
            Assert.Equal(2, content.qslctd[q].cat);
            Assert.Equal((q + 1) + "/10", Program.txt(gm.objquestionnbr));
            Assert.False(gm.objbtninfo.active);
            // In training the first nextq only reveals the good answers in green, with nothing
            // ticked, and shows the info button. The second moves on, and after the tenth the
            // training-over panel appears.
            gm.nextq();
            assertanswers(q, "");
            Assert.True(gm.objbtninfo.active);
            Assert.False(gm.objtrainover.active);
            gm.clickinfo();
            Assert.Equal(content.qslctd[q].explanation, Program.txt(gm.objtxtinfo));
            Assert.True(gm.panelinfo.active);
            gm.clickinfo();
            Assert.False(gm.panelinfo.active);
            gm.nextq();
        }
        Assert.True(gm.objtrainover.active);
    }

    [Fact]
    public void click_toggles_the_tick()
    {
        gm.loadquestion(-1);
        gm.click(1);
        Assert.True(ticked(1));
        gm.click(1);
        Assert.False(ticked(1));
    }

    [Fact]
    public void nexterror_jumps_to_each_error_then_to_the_result()
    {
        gm.loadquestion(-1);
        string[] ticks = play((q, goodr) => q == 2 || q == 6 ? wrong(goodr) : goodr);
        // The result is hidden first. Each nexterror then jumps to the next wrong question, 3/40
        // then 7/40, and after the last it brings back the result with question 1 shown.
        gm.objresult.SetActive(false);
        gm.nexterror();
        assertshown(2, ticks[2]);
        gm.nexterror();
        assertshown(6, ticks[6]);
        gm.nexterror();
        Assert.True(gm.objresult.active);
        Assert.Equal("1/40", Program.txt(gm.objquestionnbr));
        Assert.Equal(1, PlayerPrefs.GetInt("codedelaroutetestfinished"));
    }

    [Fact]
    public void timer_counts_down_then_moves_on()
    {
        gm.loadquestion(-1);
        // Loaded at time 0, the timer reads 29 at 10.5 s. By 41 s, Update has moved on to question
        // 2 and the timer is still shown.
        Time.time = 10.5f;
        gm.gameObject.SendMessage("Update");
        Assert.Equal("29", Program.txt(gm.objtimertxt));
        Time.time = 41f;
        gm.gameObject.SendMessage("Update");
        Assert.Equal("2/40", Program.txt(gm.objquestionnbr));
        Assert.True(gm.objtimer.active);
    }

    [Fact]
    public void nothing_ticked_counts_wrong_and_review_takes_no_tick()
    {
        gm.loadquestion(-1);
        // Five unticked questions cost five points, and 35/40 passes since 35 is the threshold. In
        // review, a click changes no tick.
        play((q, goodr) => q < 5 ? "" : goodr);
        Assert.Equal("35/40\nTest réussi !", Program.txt(gm.objresult.GetComponent<manageresultscreen>().objtxtresult));
        assertshown(0, "");
        gm.click(0);
        assertshown(0, "");
    }

    [Fact]
    public void yes_no_question_keeps_each_pair_in_its_rows()
    {
        gm.loadquestion(0);
        int q = 0;
        // Each single question takes two nextq, one to reveal and one to move on. Category 0 holds
        // a two-part question, so the loop ends.
        while (content.qslctd[q].question2 == string.Empty)
        {
            Assert.False(gm.objqustion2.active);
            gm.nextq();
            gm.nextq();
            q++;
        }
        Assert.True(gm.objqustion2.active);
        Assert.Equal(content.qslctd[q].question2, Program.txt(gm.objquestion2txt));
        float[] y = new float[4];
        for (int i = 0; i < 4; i++)
        {
            y[i] = gm.objanswers[i].GetComponent<RectTransform>().anchoredPosition.y;
        }
        // Sums are checked so either order within a pair passes: answers 0 and 1 share one pair of
        // rows and answers 2 and 3 the other.
        Assert.Equal(155f, y[0] + y[1]);
        Assert.Equal(-735f, y[2] + y[3]);
    }

    [Fact]
    public void bank_has_ten_questions_a_category_with_sorted_good_answers()
    {
        Assert.Equal(40, content.listqs.Length);
        int[] bycat = new int[4];
        foreach (listquestion lq in content.listqs)
        {
            bycat[lq.cat]++;
            string[] goodr = lq.goodr.Split(',');
            for (int i = 0; i < goodr.Length; i++)
            {
                // Each good number must lie above the previous one and at most at the answer
                // count. For "1,4" with four answers, 1 must be in 1..4 and 4 in 2..4.
                Assert.InRange(int.Parse(goodr[i]), i == 0 ? 1 : int.Parse(goodr[i - 1]) + 1, lq.answer.Split('$').Length);
            }
        }
        Assert.Equal(new int[] { 10, 10, 10, 10 }, bycat);
    }
}
