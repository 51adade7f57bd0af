/*
 * Opens the counting screen with the first egg-range button and checks which shape it shows, how
 * its cells hold two characters, what a tap shows, and that the animation moves between cells over
 * time.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class CountingTests
{
    static GameObject Child(GameObject tile, int index) { return tile.transform.GetChild(index).gameObject; }

    [Fact]
    public void ShowsAShapeOfTwoCharactersAnswersATapAndAnimatesOneCellAtATime()
    {
        Program.Open();
        Program.Do("onclick=1");
        var screen = Object.FindObjectOfType<GridGenerate>();
        var shapes = (int[][])typeof(GridGenerate).GetField("CellNum", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(screen);
        var tiles = Program.Tiles().ToList();
        // CellNum holds ten shapes of cell indices: shapes 0 to 4 index grid and 5 to 9 index
        // grid2. Exactly one of them must list the shown tiles in order.
        int n = Enumerable.Range(0, 10).Single(s => shapes[s].Select(i => (s < 5 ? screen.grid : screen.grid2).GetChild(i).gameObject).SequenceEqual(tiles));
        Assert.Equal(n < 5, screen.grid.gameObject.activeSelf);
        Assert.Equal(n >= 5, screen.grid2.gameObject.activeSelf);
        // Every tile holds the same two characters at children 0 and 1, and the two differ.
        Assert.Single(tiles.Select(tile => Child(tile, 0).name + Child(tile, 1).name).Distinct());
        Assert.NotEqual(Child(tiles[0], 0).name, Child(tiles[0], 1).name);
        foreach (var tile in tiles)
            Assert.Same(Child(tile, tile.tag == "alpha" ? 0 : 1), Program.Picture(tile));
        // With 9 tiles, for example, 3 to 5 of them may be alpha.
        Assert.InRange(tiles.Count(tile => tile.tag == "alpha"), tiles.Count / 2 - 1, tiles.Count / 2 + 1);

        bool alpha = tiles[0].tag == "alpha";
        Program.Do("tap=0");
        Assert.True(Child(tiles[0], alpha ? 2 : 3).activeSelf);
        Assert.False(Child(tiles[0], alpha ? 3 : 2).activeSelf);

        Program.Do("ShowGrid");
        tiles = Program.Tiles().ToList();
        Assert.False(tiles.SequenceEqual(shapes[n].Select(i => (n < 5 ? screen.grid : screen.grid2).GetChild(i).gameObject)));

        // One Frame is 100 ms, so wait=1 runs ten frames; after that exactly one picture animates,
        // and 1.5 seconds later a different single picture does.
        Program.Do("wait=1");
        var animated = tiles.Single(tile => Program.Picture(tile).GetComponent<Animator>().enabled);
        Program.Do("wait=1.5");
        Assert.NotSame(animated, tiles.Single(tile => Program.Picture(tile).GetComponent<Animator>().enabled));
    }
}
