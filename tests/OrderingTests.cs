/*
 * Plays the ordering screen by tapping tiles in the asked order, which it works out from the
 * numbers the tiles show. It checks the right and wrong marks, the start of a new round, and how
 * finished rounds change the tile count.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class OrderingTests
{
    static bool Right(GameObject tile) { return tile.transform.GetChild(1).gameObject.activeSelf; }

    /// <summary>The shown tiles' indices in the asked order, read from the numbers they show.</summary>
    static int[] Order()
    {
        var tiles = Program.Tiles();
        var order = Enumerable.Range(0, tiles.Count).OrderBy(i => float.Parse(Program.Shows(tiles[i])));
        // IncDec 1 is descending, so the ascending order is reversed.
        return (dataMove.IncDec == 1 ? order.Reverse() : order).ToArray();
    }

    static void FinishRound()
    {
        foreach (int i in Order())
            Program.Do("tap=" + i);
    }

    [Fact]
    public void TappingInTheAskedOrderMarksEachRightThenStartsANewRound()
    {
        foreach (var pick in new[] { new[] { "ascending", "Decimal" }, new[] { "descending", "Negetive" } })
        {
            Program.Open();
            Program.Do(pick[0]);
            Program.Do(pick[1]);
            var tiles = Program.Tiles().ToList();
            var order = Order();
            foreach (int i in order.Take(order.Length - 1))
            {
                Program.Do("tap=" + i);
                Assert.True(Right(tiles[i]));
            }
            Program.Do("tap=" + order.Last());
            Assert.DoesNotContain(Program.Tiles(), Right);
        }
    }

    [Fact]
    public void ATapOutOfOrderShowsTheWrongMark()
    {
        Program.Open();
        Program.Do("ascending");
        Program.Do("_3or4Digit");
        // Under ascending, the largest tile is the last in order, so tapping it first is out of
        // order.
        var tile = Program.Tiles()[Order().Last()];
        Program.Do("tap=" + Order().Last());
        Assert.True(tile.transform.GetChild(2).gameObject.activeSelf);
        Assert.False(Right(tile));
    }

    [Fact]
    public void ThreeFinishedRoundsAddATileAndAnUndoIsNoTurn()
    {
        Program.Open();
        Program.Do("ascending");
        Program.Do("_2Digit");
        FinishRound();
        FinishRound();
        FinishRound();
        // Three finished rounds at two digits leave three tiles shown.
        Assert.Equal(3, Program.Tiles().Count);

        // dataMove's fields are static and survive the reopen, so only the number type is picked
        // again.
        Program.Open();
        Program.Do("_2Digit");
        FinishRound();
        FinishRound();
        // ShowGrid=true calls ShowGrid with true. The count stays 2 after the next finished round
        // too, so this call does not count as a turn.
        Program.Do("ShowGrid=true");
        Assert.Equal(2, Program.Tiles().Count);
        FinishRound();
        Assert.Equal(2, Program.Tiles().Count);
    }
}
