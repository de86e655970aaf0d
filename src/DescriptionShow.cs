/*
 * Each handler belongs to one creature. It raises that creature's grade in MainData and shows that
 * creature's Chinese description, which explains how to defend against it, in the shared text box.
 * Grades run from 0 to 20 and wrap, so repeated presses cycle through every level.
 */
using UnityEngine;
using TMPro;

public class DescriptionShow : MonoBehaviour
{
    public TextMeshProUGUI tmp;
    public void OnZombieShow()
    {
        // At 19 the next press gives 20, and at 20 or above it gives 0.
        MainData.zombieGrade = (MainData.zombieGrade >= 20) ? 0 : MainData.zombieGrade + 1;
        tmp.text = "僵尸会出现在左侧或右侧的走廊中。当你注意到他靠近门时，关上对应的门来防御他。";
    }

    public void OnSkeletonShow()
    {
        MainData.skeletonGrade = (MainData.skeletonGrade >= 20) ? 0 : MainData.skeletonGrade + 1;
        tmp.text = "骷髅会出现在右侧的房间中。当你注意到他离开了房间，且听到射击声时，关上右侧的门来防御他。有时候他也会在另一侧发起射击。";
    }

    public void OnSpiderShow()
    {
        MainData.spiderGrade = (MainData.spiderGrade >= 20) ? 0 : MainData.spiderGrade + 1;
        tmp.text = "蜘蛛会出现在通风管道中。当你注意到他靠近管道口时，关上管道口来防御他。";
    }

    public void OnEndermanShow()
    {
        MainData.endermanGrade = (MainData.endermanGrade >= 20) ? 0 : MainData.endermanGrade + 1;
        tmp.text = "末影人会在你关闭监控时出现在保安室。当你发现他出现时，立刻戴上南瓜头直至其离开。";
    }

    public void OnCreeperShow()
    {
        MainData.creeperGrade = (MainData.creeperGrade >= 20) ? 0 : MainData.creeperGrade + 1;
        tmp.text = "苦力怕头像可能在任何时候出现在屏幕中的随机位置。当你发现苦力怕头像出现时，点击苦力怕头像以延缓他的进攻。";
    }

    public void OnSilverfishShow()
    {
        MainData.silverfishGrade = (MainData.silverfishGrade >= 20) ? 0 : MainData.silverfishGrade + 1;
        tmp.text = "左侧的房间中的三块石头会随时间被虫蚀。在三块石头完全被虫蚀完毕前，清除被虫蚀的石头。";
    }
}
