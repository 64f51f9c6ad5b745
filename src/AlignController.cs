/*
 * Chooses a non-overlapping layout for a set of control rectangles so that the box enclosing them
 * from the origin has the smallest area found. The constructor wraps each control in a
 * PartsRectangle, sums their areas and checks whether all share one width and height. Analyze, run
 * with a BackgroundWorker, records a MinAreaSizeLocation on each rectangle, either as a plain grid
 * or through a recursive branch-and-bound search over corner points, and reports progress and a
 * filling rate as it goes. Align is called afterwards and returns the width and height reached by
 * the rectangles' Right and Bottom edges.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace CssSpriteManager
{
    class AlignController
    {
        /// <summary>
        /// Rectangles in the order left by Sort in the constructor. The search places them in this
        /// order, one per recursion level, and the grid layout fills rows from it.
        /// </summary>
        private List<PartsRectangle> targetSortedList;
        internal bool IsStopped { get; set; }
        /// <summary>
        /// Progress points earned so far out of TOTAL_PROGRESS_POINT. It is raised for finished,
        /// skipped and missing branches, and it is forced to the total when a gap-free layout is
        /// found.
        /// </summary>
        private int processedCount = 0;
        private const int COMPLETE_WAIT_SLEEP_TIME = 200;
        private const int DEFAULT_PROGRESS_LEVEL = 4;
        /// <summary>
        /// These are the depth up to which progress is counted and the points a full search is
        /// worth. Both are static, so constructing another AlignController overwrites them for
        /// every instance.
        /// </summary>
        private static int PROGRESS_LEVEL;
        private static int TOTAL_PROGRESS_POINT;
        private BackgroundWorker bgWorker;

        /// <summary>
        /// Smallest enclosing area of a complete layout found so far; 0 means none yet and disables
        /// pruning.
        /// </summary>
        private int minAreaSize = 0;
        /// <summary>
        /// Percentage of the best enclosing area that the rectangles cover, sent as the user state
        /// of each progress report.
        /// </summary>
        private int fillingRate;
        /// <summary>
        /// Sum of all rectangle areas, which is the smallest enclosing area any non-overlapping
        /// layout can have.
        /// </summary>
        private int idealAreaSize;
        /// <summary>
        /// Stays true only while every rectangle matches the previous one's width and height.
        /// </summary>
        private bool isAllSameSize = true;

        internal AlignController(System.Windows.Forms.Control.ControlCollection targetPanelList)
        {
            IsStopped = false;

            targetSortedList = new List<PartsRectangle>();

            // Progress is tracked to depth count-1 but no deeper than 4. With 3 panels the level
            // is 2 and the total is 3! = 6; with 10 panels the level is 4 and the total is 5! =
            // 120. Level L has at most L+1 candidate points, so a full tree to that depth has
            // (level+1)! branches.
            if (targetPanelList.Count <= DEFAULT_PROGRESS_LEVEL)
            {
                PROGRESS_LEVEL = targetPanelList.Count - 1;
            }
            else
            {
                PROGRESS_LEVEL = DEFAULT_PROGRESS_LEVEL;
            }
            // 進捗報告の起点となる最大進捗数：(PROGRESS_LEVEL+1)!
            TOTAL_PROGRESS_POINT = Factorial(PROGRESS_LEVEL + 1);

            PartsRectangle prevPartsRectangle = null;
            PartsRectangle curPartsRectangle;

            foreach (Control panel in targetPanelList)
            {
                curPartsRectangle = new PartsRectangle(panel);
                targetSortedList.Add(curPartsRectangle);

                // 理想的な面積サイズ：全対象Panelの面積の総和
                idealAreaSize += curPartsRectangle.Width * curPartsRectangle.Height;

                // 全対象Panelの面積が同じか判定
                if (prevPartsRectangle != null && isAllSameSize)
                {
                    if (prevPartsRectangle.Width != curPartsRectangle.Width
                     || prevPartsRectangle.Height != curPartsRectangle.Height)
                    {
                        isAllSameSize = false;
                    }
                }

                prevPartsRectangle = curPartsRectangle;
            }

            // Sort relies on PartsRectangle's own comparison, and the resulting order decides
            // which rectangle each recursion level places.
            targetSortedList.Sort();
        }

        /// <summary>
        /// Calls each rectangle's Align and returns the extent of the result: the largest Right by
        /// the largest Bottom, measured from the origin.
        /// </summary>
        internal Size Align()
        {
            int maxWidth = 0;
            int maxHeight = 0;

            int minDrawingCount = targetSortedList.Count;

            for (int i = 0; i < minDrawingCount; i++)
            {
                PartsRectangle r = targetSortedList[i];
                r.Align();

                if (maxWidth < r.Right)
                {
                    maxWidth = r.Right;
                }
                if (maxHeight < r.Bottom)
                {
                    maxHeight = r.Bottom;
                }
            }

            return new Size(maxWidth, maxHeight);
        }
        /// <summary>
        /// Keeps the worker for ReportProgress. Equal-sized rectangles go straight into a grid;
        /// otherwise the search starts with nothing placed and the origin as the only candidate
        /// point.
        /// </summary>
        internal void Analyze(BackgroundWorker bgWorker)
        {
            this.bgWorker = bgWorker;

            if (isAllSameSize)
            {
                int countRowNum = 0;
                int countColNum = 0;

                // 全対象Panelの面積が同じ場合は行列数を求めて配置を決定
                int sqrt = (int)Math.Floor(Math.Sqrt(targetSortedList.Count));
                // Rows are the largest divisor of the count not above its square root, and columns
                // are the quotient. For 12 rectangles, floor(sqrt 12) = 3 and 12 % 3 == 0, giving
                // 3 rows of 4. For 7, the value 2 fails since 7 % 2 != 0, then 1 succeeds, giving
                // 1 row of 7.
                for (int i = sqrt; i > 0; i--)
                {
                    if (targetSortedList.Count % i == 0)
                    {
                        countRowNum = i;
                        countColNum = targetSortedList.Count / i;
                        break;
                    }
                }

                int width = targetSortedList[0].Width;
                int height = targetSortedList[0].Height;

                // Fills the grid row by row in list order, so rectangle i*cols+j sits at column j,
                // row i, offset by whole widths and heights.
                for (int i = 0; i < countRowNum; i++)
                {
                    for (int j = 0; j < countColNum; j++)
                    {
                        targetSortedList[i * countColNum + j].MinAreaSizeLocation
                            = new Point(width * j, height * i);
                    }
                }

                // With all sizes equal, the grid area equals the summed area, so this reports a
                // 100 percent filling rate together with 100 percent progress.
                fillingRate = idealAreaSize * 100 / (width * countColNum * height * countRowNum);
                bgWorker.ReportProgress(100, fillingRate);
            }
            else
            {
                List<Point> currentCandidatePointList = new List<Point>();
                currentCandidatePointList.Add(new Point(0, 0));
                List< PartsRectangle > currentPlacedList= new List<PartsRectangle>();

                AnalyzeMinAreaSizePoint(currentPlacedList, targetSortedList, currentCandidatePointList, 0);
            }

            Thread.Sleep(COMPLETE_WAIT_SLEEP_TIME); // 進捗完了時に進捗バーが100%になりきらない問題に対処
        }

        /// <summary>
        /// Returns true as soon as any placed rectangle reports an overlap with the target; an
        /// empty placed list gives false.
        /// </summary>
        private bool IsOverlapped(PartsRectangle targetRectangle, List<PartsRectangle> currentPlacedList)
        {
            bool result = false;

            foreach (PartsRectangle placedRectangle in currentPlacedList)
            {
                if (targetRectangle.isOverlapped(placedRectangle))
                {
                    result = true;
                    break;
                }
            }

            return result;
        }
        /// <summary>
        /// A point on the top edge is always allowed. Any other point must sit on the bottom edge
        /// of some placed rectangle and inside its span: with a rectangle at (0,0) sized 40x30,
        /// (10,30) qualifies but (40,30) does not, since Right is excluded.
        /// </summary>
        private bool IsPlaceable(Point candidatePoint, List<PartsRectangle> currentPlacedList)
        {
            bool result = false;

            if (candidatePoint.Y == 0)  // y座標が0ならばY軸上に設置されることになり、設置可
            {
                result = true;
            }
            else
            {
                foreach (PartsRectangle placedRectangle in currentPlacedList)
                {
                    if (placedRectangle.Bottom == candidatePoint.Y  // y座標に隣接する設置済Partsが存在し、かつ
                     && placedRectangle.Left <= candidatePoint.X && candidatePoint.X < placedRectangle.Right)   // x座標が設置済Partsのx座標に含まれている場合は、設置可
                    {
                        result = true;
                        break;
                    }
                }
            }

            return result;
        }
        /// <summary>
        /// Area of the box from the origin to the farthest Right and Bottom among the candidate and
        /// all placed rectangles. A candidate ending at (40,30) with a placed one ending at (60,20)
        /// gives 60*30 = 1800. Adding rectangles can never shrink this value.
        /// </summary>
        private int CalculateCircumscribedAreaSize(PartsRectangle candidateRectangle, List<PartsRectangle> currentPlacedList)
        {
            int areaWidth = candidateRectangle.Right;
            int areaHeight = candidateRectangle.Bottom;

            foreach (PartsRectangle curRectangle in currentPlacedList)
            {
                if (curRectangle.Right > areaWidth)
                {
                    areaWidth = curRectangle.Right;
                }

                if (curRectangle.Bottom > areaHeight)
                {
                    areaHeight = curRectangle.Bottom;
                }
            }

            return areaWidth * areaHeight;
        }
        /// <summary>
        /// Copies the current points, drops the one just used, and appends the placed rectangle's
        /// top-right and bottom-left corners. A rectangle at (0,0) sized 40x30 adds (40,0) and
        /// (0,30).
        /// </summary>
        private List<Point> CreateNextCandidatePointList(List<PartsRectangle> nextPlacedList, List<Point> currentCandidatePointList, Point currentCandidatePoint, PartsRectangle currentTargetRectangle)
        {
            List<Point> nextCandidatePointList = new List<Point>();

            nextCandidatePointList.AddRange(currentCandidatePointList);    // 以降の設置候補が...
            nextCandidatePointList.Remove(currentCandidatePoint);          // 現在の候補で設置した場合の以降の設置候補 と
            Point rightPoint = new Point(currentTargetRectangle.Right, currentTargetRectangle.Top);
            Point bottomPoint = new Point(currentTargetRectangle.Left, currentTargetRectangle.Bottom);
            // Removing each corner before adding it keeps a point that was already a candidate
            // from appearing twice, and moves it to the end of the list.
            nextCandidatePointList.Remove(rightPoint);
            nextCandidatePointList.Remove(bottomPoint);
            nextCandidatePointList.Add(rightPoint);      // 現在の候補で設置した場合で新たに設けられる 設置候補を追加
            nextCandidatePointList.Add(bottomPoint);

            // A point where a placed rectangle already starts can no longer take a new one.
            foreach (PartsRectangle rectangle in nextPlacedList)
            {
                nextCandidatePointList.Remove(rectangle.Location);      // 現在の設置状態より設置済の箇所は 設置候補から削除
            }

            return nextCandidatePointList;
        }
        /// <summary>
        /// Places currentSortedList[0] at each candidate point in turn and recurses with the rest,
        /// one level per rectangle. A branch is cut when the target overlaps, touches nothing
        /// beneath it, or already encloses at least minAreaSize, since later rectangles can only
        /// keep or grow that area. At the last rectangle a smaller area becomes the new bound. On
        /// return, every level whose branch improved the bound records its candidate point, so the
        /// stored locations describe the best complete layout.
        /// </summary>
        private void AnalyzeMinAreaSizePoint(List<PartsRectangle> currentPlacedList, List<PartsRectangle> currentSortedList, List<Point> currentCandidatePointList, int currentLevel)
        {
            // Checked only on entry. After IsStopped is set, loops already running keep trying
            // their points while every deeper call returns at once.
            if (IsStopped)
            {
                return;
            }

            //--------------------------------------------------------------------------------
            // 今回設置対象とするRectangleの作成
            //--------------------------------------------------------------------------------
            PartsRectangle targetRectangle = currentSortedList[0];

            //--------------------------------------------------------------------------------
            // 次回のリスト作成に使用するListの残リストを作成
            //--------------------------------------------------------------------------------
            List<PartsRectangle> nextPlacedList = null;
            List<PartsRectangle> nextSortedList = null;

            // With one rectangle left there is nothing to recurse into, so the next lists stay
            // null. nextPlacedList holds the target object itself, so it follows whichever
            // candidate position the loop below sets.
            if (currentSortedList.Count != 1)
            {
                nextPlacedList = new List<PartsRectangle>();
                nextPlacedList.AddRange(currentPlacedList);
                nextPlacedList.Add(targetRectangle);

                nextSortedList = currentSortedList.GetRange(1, currentSortedList.Count - 1);
            }

            //--------------------------------------------------------------------------------
            // 処理総数に設置候補点が未設置分の数を加算
            //--------------------------------------------------------------------------------
            if (currentLevel <= PROGRESS_LEVEL
                && currentCandidatePointList.Count < currentLevel+1)
            {
                // Credits branches that are absent because this level has fewer points than the
                // assumed L+1, each worth TOTAL/(L+1)!. With a total of 120, level 2 with only 2
                // points adds 1 * 120 / 6 = 20.
                processedCount += (currentLevel + 1 - currentCandidatePointList.Count) * TOTAL_PROGRESS_POINT / Factorial(currentLevel + 1);
            }

            foreach (Point candidatePoint in currentCandidatePointList)
            {
                ReportProgress(currentLevel);

                //--------------------------------------------------------------------------------
                // 画像Rectangleを設置候補点に設置
                //--------------------------------------------------------------------------------
                targetRectangle.Left = candidatePoint.X;
                targetRectangle.Top = candidatePoint.Y;

                //--------------------------------------------------------------------------------
                // 設置済Rectangleと設置予定Rectangleとが重なる場合は、この設置候補点は不正解として、次の設置候補点に対する処理を行う。
                // 設置済Rectangleと設置候補点とが重ならないように設置された場合、
                // ①x軸上では付近で同じ高さの設置済Rectangleのx軸範囲に設置候補点が含まれること
                // ②y軸上では設置済Rectangleに隣接していること
                // 上記2条件の内少なくとも1つが不成立の場合、設置候補点に設置されたRectangleはどの設置済Rectangleとも隣接していない
                // 従って、この場合も設置候補点は不正解として、次の設置候補点に対する処理を行う。
                //--------------------------------------------------------------------------------
                if (IsOverlapped(targetRectangle, currentPlacedList)
                    || !IsPlaceable(candidatePoint, currentPlacedList))
                {
                    // A rejected point is credited with the whole subtree it would have opened.
                    AdjustProcessCountForSkip(currentLevel);

                    continue;
                }

                //--------------------------------------------------------------------------------
                // 全設置済Rectangleが内包される最小矩形となる最小面積を、
                // 設置予定のRectangleを追加した設置状態について求める。
                //--------------------------------------------------------------------------------
                int curAreaSize = CalculateCircumscribedAreaSize(targetRectangle, currentPlacedList);

                //--------------------------------------------------------------------------------
                // 求めた最小面積値が現在の最小値以上の場合は、この設置候補点での処理を中止することにより
                // 性能向上を図るが、その際に実行されなかった残件数分を事前に処理総数から減算する
                //--------------------------------------------------------------------------------
                if (minAreaSize == 0)
                {
                    // Before any bound exists, only the last rectangle can set one; earlier levels
                    // fall through to recurse.
                    if (currentSortedList.Count == 1)
                    {
                        targetRectangle.MinAreaSizeLocation = candidatePoint;
                        minAreaSize = curAreaSize;
                    }
                }
                else
                {
                    // Equal area is cut too, so among equally small layouts the first one found is
                    // kept.
                    if (minAreaSize <= curAreaSize)
                    {
                        AdjustProcessCountForSkip(currentLevel);
                        continue;
                    }
                    else
                    {
                        // A smaller area from the last rectangle becomes the new bound. The
                        // continue skips the per-leaf increment below, and
                        // AdjustProcessCountForSkip adds the same single point at the progress
                        // depth.
                        if (currentSortedList.Count == 1)
                        {
                            targetRectangle.MinAreaSizeLocation = candidatePoint;
                            minAreaSize = curAreaSize;

                            AdjustProcessCountForSkip(currentLevel);

                            continue;
                        }
                    }
                }

                //--------------------------------------------------------------------------------
                // 設置候補点が重ならず、最小面積を更新する可能性がある場合は、
                // 以降の設置候補点のリストを作成して再帰処理する。
                //--------------------------------------------------------------------------------
                if (currentSortedList.Count != 1)
                {
                    //--------------------------------------------------------------------------------
                    // 再帰処理に渡す(つぎの)設置候補点リストを作成
                    //--------------------------------------------------------------------------------
                    List<Point> nextCandidatePointList = CreateNextCandidatePointList(nextPlacedList, currentCandidatePointList, candidatePoint, targetRectangle);

                    //--------------------------------------------------------------------------------
                    // 再帰処理
                    //--------------------------------------------------------------------------------
                    int prevMinAreaSize = minAreaSize;
                    // prevMinAreaSize lets the check below tell whether anything under this point
                    // lowered the bound.
                    AnalyzeMinAreaSizePoint(nextPlacedList, nextSortedList, nextCandidatePointList, currentLevel + 1);
                    // Recording the point when the bound was 0 before the call, or fell during it,
                    // keeps each level's location in step with the deeper levels' choices.
                    if (prevMinAreaSize == 0 || minAreaSize < prevMinAreaSize)
                    {
                        // 最小面積を更新した場合は、設置候補点に設置した場合について最小面積
                        targetRectangle.MinAreaSizeLocation = candidatePoint;
                    }
                }

                //--------------------------------------------------------------------------------
                // 1つの設置対象Rectangleの、全設置候補点を試行済であれば、
                // 処理総数をプラスして進捗報告
                //--------------------------------------------------------------------------------
                if (currentLevel == PROGRESS_LEVEL)
                {
                    // At the progress depth, each tried point is one leaf of the (level+1)! tree.
                    processedCount++;
                }

                //--------------------------------------------------------------------------------
                // 最小面積が全対象Rectangle面積の総和と同じ場合は、
                // 処理の中断と進捗報告
                //--------------------------------------------------------------------------------
                if (minAreaSize == idealAreaSize)
                {
                    // A gap-free layout cannot be beaten, so progress is set to complete and the
                    // loop ends. Each enclosing level reaches this same check after its call
                    // returns and breaks as well.
                    processedCount = TOTAL_PROGRESS_POINT;
                    break;
                }
            }

            ReportProgress(currentLevel);
        }
        /// <summary>
        /// Sends processedCount as a percentage of TOTAL_PROGRESS_POINT, with the filling rate as
        /// user state. It reports whenever the rate changed or the call comes from within the
        /// progress depth, so deeper calls report only on improvement.
        /// </summary>
        private void ReportProgress(int currentLevel)
        {
            int prevFillingRate = fillingRate;
            // For example, an ideal area of 9000 over a best area of 12000 gives 75; with no
            // layout yet, the previous rate stays.
            if (minAreaSize != 0) fillingRate = idealAreaSize * 100 / minAreaSize;

            if (prevFillingRate != fillingRate || currentLevel <= PROGRESS_LEVEL)
            {
                bgWorker.ReportProgress(processedCount * 100 / TOTAL_PROGRESS_POINT, fillingRate);
            }
        }
        /// <summary>
        /// Credits the subtree under a point that will not be explored, worth TOTAL/(level+1)!.
        /// Below the progress depth nothing is credited, because the point at that depth already
        /// counts once for its whole subtree.
        /// </summary>
        private void AdjustProcessCountForSkip(int currentLevel)
        {
            //--------------------------------------------------------------------------------
            // 中断を行う前に、最終的に処理したと評価する処理件数を
            // 処理総数からプラスする
            //--------------------------------------------------------------------------------
            if (currentLevel <= PROGRESS_LEVEL)
            {
                processedCount += TOTAL_PROGRESS_POINT / Factorial(currentLevel + 1);
            }
        }
        /// <summary>
        /// Recursive n!, so 5 gives 120; it expects n &gt;= 0.
        /// </summary>
        private int Factorial(int n)
        {
            if (n == 0) return 1;
            else return n * Factorial(n - 1);
        }
    }
}
