// One question of the bank: goodr holds the good answers' numbers (1-based, ascending, joined by ',')
public class listquestion
{
    /// <summary>
    /// Category 0 to 3; the bank test expects exactly ten questions in each.
    /// </summary>
    public int cat;
    public string question;
    public string question2;
    /// <summary>
    /// Choices joined by '$'; goodr numbers them from 1 in this order.
    /// </summary>
    public string answer;
    public string goodr;
    public string explanation;
    public string image;

    public listquestion(int vcat, string vquestion, string vquestion2, string vanswer, string vgoodr, string vexplanation, string vimage)
    {
        cat = vcat;
        question = vquestion;
        question2 = vquestion2;
        answer = vanswer;
        goodr = vgoodr;
        explanation = vexplanation;
        image = vimage;
    }
}
