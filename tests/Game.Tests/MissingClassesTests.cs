using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MissingClassesTests
{
    [Fact]
    public void LoopScrollView_NamesRowsByLineAndRecyclesTheRowThatLeavesTheView()
    {
        GameObject root = Ui.Make("List", "Scroll View:UIPanel+UIScrollView", "Scroll View/Grid:UIGrid+LoopScrollView_ZX",
            "Scroll View/Grid/a:UIWidget", "Scroll View/Grid/b:UIWidget");
        UIScrollView view = Ui.Get<UIScrollView>(root, "Scroll View");
        view.movement = UIScrollView.Movement.Vertical;
        view.panel.baseClipRegion = new Vector4(0f, -100f, 200f, 200f); // two lines of 100
        UIGrid grid = Ui.Get<UIGrid>(root, "Scroll View/Grid");
        grid.arrangement = UIGrid.Arrangement.Vertical;
        grid.cellHeight = 100f;
        LoopScrollView_ZX loop = Ui.Get<LoopScrollView_ZX>(root, "Scroll View/Grid");
        List<string> changed = new List<string>();

        loop.Init(false);
        loop.SetDelegate(go => changed.Add(go.name), null);
        loop.UpdateListItem(10);
        Ui.Frames(1);
        List<UIWidget> rows = loop.GetItemList();

        // The view holds two lines, so the first row is cloned once more; each shown row is filled.
        Assert.Equal(new[] { "0", "1", "2" }, rows.Select(w => w.name));
        Assert.Equal(new[] { "0", "1", "2" }, changed);
        Assert.Equal(-200f, rows[2].transform.localPosition.y);

        // Scrolled down a line and a half: row "0" left the top and shows line 3 at the bottom.
        changed.Clear();
        view.MoveRelative(new Vector3(0f, 150f, 0f));
        Ui.Frames(1);
        Assert.Equal(new[] { "3", "1", "2" }, rows.Select(w => w.name));
        Assert.Equal(new[] { "3" }, changed);
        Assert.Equal(-300f, rows[0].transform.localPosition.y);
        Assert.Same(rows[0].gameObject, root.transform.Find("Scroll View/Grid/3").gameObject);

        // Back to the top: it returns to line 0.
        changed.Clear();
        view.MoveRelative(new Vector3(0f, -150f, 0f));
        Ui.Frames(1);
        Assert.Equal(new[] { "0", "1", "2" }, rows.Select(w => w.name));
        Assert.Equal(new[] { "0" }, changed);

        // Fewer lines than rows: the rows past the last line are hidden.
        loop.UpdateListItem(2);
        Assert.Equal(new[] { true, true, false }, rows.Select(w => w.gameObject.activeSelf));
    }

    [Fact]
    public void HUDText_EntryAppearsAfterItsDelayRisesFadesAndGoes()
    {
        GameObject root = Ui.Make("Head", "HUD:HUDText_LJ");
        HUDText_LJ hud = Ui.Get<HUDText_LJ>(root, "HUD");
        hud.effect = UILabel.Effect.Outline;

        hud.Add(-120, Color.red, 0.5f, new Vector2(10f, 20f), true);
        UILabel label = hud.transform.GetChild(0).GetComponent<UILabel>();
        Assert.Equal("-120", label.text);
        Assert.Equal(UILabel.Effect.Outline, label.effectStyle);
        Assert.Equal(new Vector3(10f, 20f, 0f), label.transform.localPosition);
        Assert.True(label.transform.localScale.x > 1f); // critical entries are larger

        Host.RunSeconds(0.4f); // still waiting: unseen and in place
        Assert.Equal(0f, label.alpha);
        Assert.Equal(20f, label.transform.localPosition.y);

        Host.RunSeconds(0.6f); // half way through its rise
        Assert.InRange(label.alpha, 0.3f, 0.7f);
        Assert.InRange(label.transform.localPosition.y, 40f, 60f);

        Host.RunSeconds(0.6f);
        Assert.Equal(0, hud.transform.childCount);
    }
}
