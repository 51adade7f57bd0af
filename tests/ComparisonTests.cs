/*
 * Drives the comparison screen through Program's menu words and checks its tiles against the
 * question it asks. Each test reopens the menu with Program.Open, picks greater or Less and a
 * number type, then reads the question text, the screen's private NumArray and the shown tiles.
 * Taps go through Program.Do's tap=K.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class ComparisonTests
{
    static GameObject Child(GameObject tile, int index) { return tile.transform.GetChild(index).gameObject; }

    [Fact]
    public void EveryChoiceAndNumberTypeAnswersWithTheTilesOnTheAskedSide()
    {
        // One seed covers all eight choice and type pairs, so the whole loop draws the same
        // numbers on every run.
        Random.InitState(1);
        foreach (var choice in new[] { "greater", "Less" })
            foreach (var type in new[] { "Negetive", "Decimal", "_2Digit", "_3or4Digit" })
            {
                Program.Open();
                Program.Do(choice);
                Program.Do(type);
                var screen = Object.FindObjectOfType<GridGenerate1>();
                // The question reads like "Greater than 1", so word 0 names the side and word 2 is
                // the target.
                var question = screen.QuestionText.text.Split(' ');
                float target = float.Parse(question[2]);
                Assert.Equal(choice == "greater" ? "Greater" : "Less", question[0]);
                var numbers = (List<float>)typeof(GridGenerate1).GetField("NumArray", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(screen);
                // The target must also be the first entry of the screen's private NumArray.
                Assert.Equal(target, numbers[0]);
                foreach (var tile in Program.Tiles())
                {
                    float number = float.Parse(Program.Shows(tile));
                    // A tile is tagged alpha exactly when its number lies strictly on the asked
                    // side; a number equal to the target counts as no answer.
                    Assert.Equal(tile.tag == "alpha", choice == "greater" ? number > target : number < target);
                }
            }
    }

    [Fact]
    public void ARoundWithTargetOneAndFourteenTilesEndsAfterAllEightNumbersAboveItAreUsed()
    {
        Random.InitState(57);
        Program.Open();
        Program.Do("greater");
        // The round runs on a task with a five-second limit, so a round that never finishes fails
        // the test instead of hanging it.
        var round = Task.Run(() => Program.Do("Negetive"));
        Assert.True(round.Wait(5000), "the round never ended");
        Assert.Equal("Greater than 1", Object.FindObjectOfType<GridGenerate1>().QuestionText.text);
        Assert.Equal(14, Program.Tiles().Count);
        // Range(2, 8) is 2 through 9, so the numbers above 1 must be those eight, each shown once.
        Assert.Equal(Enumerable.Range(2, 8), Program.Tiles().Select(tile => int.Parse(Program.Shows(tile))).Where(n => n > 1).OrderBy(n => n));
    }

    [Fact]
    public void TappingEveryAnswerMarksEachRightThenStartsANewRound()
    {
        Program.Open();
        Program.Do("Less");
        Program.Do("_2Digit");
        var tiles = Program.Tiles().ToList();
        var answers = Enumerable.Range(0, tiles.Count).Where(i => tiles[i].tag == "alpha").ToList();
        // Every answer but the last leaves the round open, so each right mark can still be checked
        // on the same tiles.
        foreach (int i in answers.Take(answers.Count - 1))
        {
            Program.Do("tap=" + i);
            Assert.True(Child(tiles[i], 1).activeSelf);
        }
        Program.Do("tap=" + answers.Last());
        // The last answer starts a new round, so the shown tiles no longer match the old list in
        // order.
        Assert.False(tiles.SequenceEqual(Program.Tiles()));
    }

    [Fact]
    public void TappingATileThatIsNoAnswerShowsItsWrongMarkAndSwitchesItOff()
    {
        Program.Open();
        Program.Do("greater");
        Program.Do("Decimal");
        var tiles = Program.Tiles();
        // A beta tile is one that is no answer.
        int i = tiles.FindIndex(tile => tile.tag == "beta");
        Program.Do("tap=" + i);
        Assert.True(Child(tiles[i], 2).activeSelf);
        Assert.False(Child(tiles[i], 1).activeSelf);
        Assert.False(tiles[i].GetComponent<BoxCollider2D>().enabled);
    }
}
