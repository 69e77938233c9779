using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LoopScrollAndHudTextTests
{
    [Fact]
    public void LoopScrollView_ClonesTheRowsTheViewNeedsAndRecyclesBackUp()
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
        Assert.Equal(-200f, rows[2].transform.localPosition.y);

        // Down a line and a half and back to the top: row "0" shows line 3 at the bottom, then line 0 again.
        view.MoveRelative(new Vector3(0f, 150f, 0f));
        Ui.Frames(1);
        changed.Clear();
        view.MoveRelative(new Vector3(0f, -150f, 0f));
        Ui.Frames(1);
        Assert.Equal(new[] { "0", "1", "2" }, rows.Select(w => w.name));
        Assert.Equal(new[] { "0" }, changed);
        Assert.Equal(0f, rows[0].transform.localPosition.y);
    }

    [Fact]
    public void HUDText_EntryWaitsForItsDelayThenRisesAndFades()
    {
        GameObject root = Ui.Make("Head", "HUD:HUDText_LJ");
        HUDText_LJ hud = Ui.Get<HUDText_LJ>(root, "HUD");
        hud.Add(-120, Color.red, 0.5f, new Vector2(10f, 20f), true);
        UILabel label = hud.transform.GetChild(0).GetComponent<UILabel>();

        Host.RunSeconds(0.4f); // still waiting: unseen and in place
        Assert.Equal(0f, label.alpha);
        Assert.Equal(20f, label.transform.localPosition.y);

        Host.RunSeconds(0.6f); // half way through its rise
        Assert.InRange(label.alpha, 0.3f, 0.7f);
        Assert.InRange(label.transform.localPosition.y, 40f, 60f);
    }
}
