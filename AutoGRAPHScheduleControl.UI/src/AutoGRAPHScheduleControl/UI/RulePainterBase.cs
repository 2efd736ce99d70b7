/*
 * Paints schedule rule cards into a container's row with GDI+, and reports the row height and the
 * card under a point. DrawRules splits the container's rules into an untimed strip and a timed
 * strip below it. drawRules lays each strip out left to right, calling drawRule per card and
 * adding a status bar above each batch's sub-cards. drawRule stores each card's rectangle in its
 * Bounds, and GetRuleByPixel hit-tests against those stored rectangles, so hits reflect the last
 * paint pass. GetRowHeight adds up the same layout fields so the row fits what DrawRules paints.
 */
using AutoGRAPHScheduleControl;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace AutoGRAPHScheduleControl.UI
{
    public abstract class RulePainterBase
    {
        /// <summary>
        /// Compared by reference in drawRules to pick the thicker highlight border for the card
        /// under the pointer.
        /// </summary>
        public SCRuleSimple hoverRule;
        protected Pen penBorderSelected = new Pen(Color.OrangeRed, 2);

        /// <summary>
        /// Half-opacity fills per state, used for the vertical status strip and batch bars; a
        /// RuleState missing from any of these dictionaries makes the indexer throw
        /// KeyNotFoundException while painting.
        /// </summary>
        protected readonly Dictionary<RuleState, Brush> brushesHL = new Dictionary<RuleState, Brush>
        {
            { RuleState.Unknown, new SolidBrush(Color.Silver.ShadeWithAlpha(0.5, 1.0)) },
            { RuleState.Fail, new SolidBrush(Color.Red.ShadeWithAlpha(0.5, 1.0)) },
            { RuleState.InProgress, new SolidBrush(Color.Yellow.ShadeWithAlpha(0.5, 1.0)) },
            { RuleState.OK, new SolidBrush(Color.Green.ShadeWithAlpha(0.5, 1.0)) }
        };

        /// <summary>
        /// Faint fills for the card body: alpha (int)(0.2 * 255) = 51.
        /// </summary>
        protected readonly Dictionary<RuleState, Brush> brushesFILL = new Dictionary<RuleState, Brush>
        {
            { RuleState.Unknown, new SolidBrush(Color.Silver.ShadeWithAlpha(0.2, 1.0)) },
            { RuleState.Fail, new SolidBrush(Color.Red.ShadeWithAlpha(0.2, 1.0)) },
            { RuleState.InProgress, new SolidBrush(Color.Yellow.ShadeWithAlpha(0.2, 1.0)) },
            { RuleState.OK, new SolidBrush(Color.Green.ShadeWithAlpha(0.2, 1.0)) }
        };

        /// <summary>
        /// Card borders at alpha (int)(0.7 * 255) = 178; drawRule also copies these colors for its
        /// 2-pixel highlight pen.
        /// </summary>
        protected readonly Dictionary<RuleState, Pen> penBorder = new Dictionary<RuleState, Pen>
        {
            { RuleState.Unknown, new Pen(Color.Silver.ShadeWithAlpha(0.7, 1.0)) },
            { RuleState.Fail, new Pen(Color.Red.ShadeWithAlpha(0.7, 1.0)) },
            { RuleState.InProgress, new Pen(Color.Yellow.ShadeWithAlpha(0.7, 1.0)) },
            { RuleState.OK, new Pen(Color.Green.ShadeWithAlpha(0.7, 1.0)) }
        };

        protected readonly Brush brushPlannedTime = Brushes.Black;
        protected readonly Brush brushText = Brushes.Navy;
        /// <summary>
        /// Text brushes for actual start and end times, chosen by the rule's StartState and
        /// EndState.
        /// </summary>
        protected readonly Dictionary<DateState, Brush> brushStates = new Dictionary<DateState, Brush>
        {
            { DateState.Early, Brushes.Green },
            { DateState.Later, Brushes.Red },
            { DateState.Unknown, Brushes.Gray }
        };

        /// <summary>
        /// Example with default sizes and a single untimed simple rule: 3 + 30 + 0 + 0 + 0 + 0 + 3
        /// + 2 = 38; a container with no rules gets emptyRowHeight, 24.
        /// </summary>
        public virtual int GetRowHeight(SCContainer container)
        {
            var hasAnyContent = container.Rules.Any();
            if (!hasAnyContent)
                return emptyRowHeight;

            // Batches are members of Rules too, so an untimed batch sets both this flag and the
            // batch flag below.
            var hasAnySmallRules = container.Rules.Where(x => !x.IsTimedRule).Any();
            var hasAnySamallBatches = container.Rules.OfType<SCRuleBatch>().Where(x => !x.IsTimedRule).Any();

            var hasAnyBasicRules = container.Rules.Where(x => x.IsTimedRule).Any();
            var hasAnyBasicBatches = container.Rules.OfType<SCRuleBatch>().Where(x => x.IsTimedRule).Any();

            return
                  RULE_SEPARATOR
                + (hasAnySmallRules ? RULE_SIZE.Height : 0)
                + (hasAnySamallBatches ? batchStatusHeight + batchStatusDistance : 0)
                + (hasAnyBasicRules ? RULE_SIZE.Height : 0)
                + (hasAnyBasicBatches ? batchStatusHeight + batchStatusDistance : 0)
                + ((hasAnySmallRules & hasAnyBasicRules) ? rowSpace : 0)
                + (RULE_SEPARATOR)
                + 2;
        }

        /// <summary>
        /// Border priority is selected, then highlighted, then the plain state pen; times sit on
        /// the top and bottom lines and the caption between them.
        /// </summary>
        protected virtual void drawRule(System.Drawing.Graphics g, SCRuleSimple rule, int offsX, int top, bool isHL, bool isSelected)
        {
            // A new Pen is built per card and disposed after the border is drawn.
            using (var hlPen = new Pen(penBorder[rule.State].Color, 2))
                g.DrawRectangle(isSelected ? penBorderSelected : (isHL ? hlPen : penBorder[rule.State]), offsX, top, RULE_SIZE.Width, RULE_SIZE.Height);

            int px;
            int dy;

            // Recorded on every paint so GetRuleByPixel can later find this card.
            rule.Bounds = new System.Drawing.Rectangle(offsX, top, RULE_SIZE.Width, RULE_SIZE.Height);
            dy = top + 2;
            px = offsX + 1;

            if (DrawContent.HasFlag(DrawRuleContent.VerticalStatus))
            {
                px += RULE_STATUS_WIDTH;
                g.DrawLine(penBorder[rule.State], offsX + RULE_STATUS_WIDTH, top, offsX + RULE_STATUS_WIDTH, top + RULE_SIZE.Height);
                g.FillRectangle(brushesHL[rule.State], offsX + 1, top + 1, RULE_STATUS_WIDTH - 1, RULE_SIZE.Height - 1);
            }

            // When the status strip is drawn the body starts after it: with defaults px = offsX +
            // 6 and the width is 60 - 5 - 1 = 54.
            g.FillRectangle(brushesFILL[rule.State], px, top + 1, RULE_SIZE.Width - (DrawContent.HasFlag(DrawRuleContent.VerticalStatus) ? RULE_STATUS_WIDTH : 0) - 1, RULE_SIZE.Height - 1);

            if (DrawContent.HasFlag(DrawRuleContent.PlanHours))
            {
                if (rule.SD != null)
                    g.DrawString(rule.SD.Value.ToString(timeFormat), ruleFontSMALL, brushPlannedTime, px, dy);

                if (rule.ED != null)
                {
                    var text = rule.ED.Value.ToString(timeFormat);
                    var size = g.MeasureString(text, ruleFontSMALL);

                    // Right-aligned by subtracting the measured text width from the card's right
                    // edge.
                    g.DrawString(text, ruleFontSMALL, brushPlannedTime, offsX + RULE_SIZE.Width - size.Width, dy);
                }
            }

            if (DrawContent.HasFlag(DrawRuleContent.FactHours))
            {
                // Actual times go on the bottom line: with defaults top + 30 - 1 - 12 = top + 17.
                if (rule.FSD != null)
                    g.DrawString(rule.FSD.Value.ToString(timeFormat), ruleFontSMALL, brushStates[rule.StartState], px, top + RULE_SIZE.Height - 1 - smallTextHeight);

                if (rule.FED != null)
                {
                    var text = rule.FED.Value.ToString(timeFormat);
                    var size = g.MeasureString(text, ruleFontSMALL);

                    g.DrawString(text, ruleFontSMALL, brushStates[rule.EndState], offsX + RULE_SIZE.Width - size.Width, top + RULE_SIZE.Height - 1 - smallTextHeight);
                }
            }

            // With default sizes this rectangle is 30 - (12 + 2) * 2 = 2 pixels tall; Caption is
            // not in the default DrawContent.
            if (DrawContent.HasFlag(DrawRuleContent.Caption))
                g.DrawString(rule.Name, ruleFontNORMAL, brushText, new RectangleF(px, dy + smallTextHeight, RULE_SIZE.Width - RULE_STATUS_WIDTH - 1, RULE_SIZE.Height - (smallTextHeight + 2) * 2));
        }

        /// <summary>
        /// Returns the strip height, which DrawRules uses to push the next strip down. When any
        /// batch is present, simple cards are lowered by the bar height plus gap so they line up
        /// with batch sub-cards.
        /// </summary>
        private int drawRules(System.Drawing.Graphics g, Rectangle r, SCRuleBase[] rules, HashSet<Guid> selectedIDs)
        {
            var hasAnyBars = rules.OfType<SCRuleBatch>().Any();
            var batchOffset = hasAnyBars ? batchStatusHeight + batchStatusDistance : 0;

            var ptr = r.Left;

            for (var i = 0; i < rules.Length; i++)
            {
                var item = rules[i];

                if (item is SCRuleSimple)
                {
                    drawRule(g, item as SCRuleSimple, ptr, r.Top + batchOffset, hoverRule == item, selectedIDs.Contains(item.ID));
                    ptr += RULE_SIZE.Width + RULE_SEPARATOR;
                    continue;
                }

                // Items that are neither simple rules nor batches are skipped and take no
                // horizontal space.
                if (!(item is SCRuleBatch))
                    continue;

                var offs = ptr;
                var batch = item as SCRuleBatch;

                // Spans all sub-cards without the trailing gap: three sub-rules give 3 * 63 - 3 =
                // 186.
                var barWidth = batch.Rules.Count * (RULE_SIZE.Width + RULE_SEPARATOR) - RULE_SEPARATOR;

                foreach (var sub in batch.Rules)
                {
                    drawRule(g, sub, ptr, r.Top + batchStatusHeight + batchStatusDistance, hoverRule == sub, selectedIDs.Contains(sub.ID));
                    ptr += RULE_SIZE.Width + RULE_SEPARATOR;
                }

                {
                    // The bar is drawn after the sub-cards, using offs saved before ptr advanced.
                    var penBar = penBorder[batch.State];

                    g.FillRectangle(brushesHL[batch.State], offs + 1, r.Top + 1, barWidth - 1, batchStatusHeight - 1);
                    g.DrawRectangle(penBar, offs, r.Top, barWidth, batchStatusHeight);

                    // Marks for first and last rules shade the left or right strip of the bar. The
                    // brushes created here are disposed after use.
                    if (batch.Rules.Any(x => x.RuleType == SCRuleType.First))
                    {
                        // Alpha 0.7 and halved RGB give a darker shade of the bar's border color.
                        var brush = new SolidBrush(penBar.Color.ShadeWithAlpha(0.7, 0.5));

                        g.DrawLine(penBar, offs + RULE_STATUS_WIDTH + 1, r.Top + 1, offs + RULE_STATUS_WIDTH + 1, r.Top + batchStatusHeight - 1);
                        g.FillRectangle(brush, offs + 1, r.Top + 1, RULE_STATUS_WIDTH, batchStatusHeight - 1);
                        brush.Dispose();
                    }

                    if (batch.Rules.Any(x => x.RuleType == SCRuleType.Last))
                    {
                        var brush = new SolidBrush(penBar.Color.ShadeWithAlpha(0.7, 0.5));

                        g.DrawLine(penBar, offs + barWidth - RULE_STATUS_WIDTH, r.Top + 1, offs + barWidth - RULE_STATUS_WIDTH, r.Top + batchStatusHeight - 1);
                        g.FillRectangle(brush, offs + barWidth - RULE_STATUS_WIDTH + 1, r.Top + 1, RULE_STATUS_WIDTH - 1, batchStatusHeight - 1);
                        brush.Dispose();
                    }
                }
            }

            // Example with defaults: 30 + 0 + 10 = 40 without batches, 30 + 15 + 10 = 55 with
            // them.
            return RULE_SIZE.Height + batchOffset + rowSpace;
        }

        /// <summary>
        /// Both strips are drawn from the same rectangle, which is shifted in place between them.
        /// </summary>
        public virtual void DrawRules(System.Drawing.Graphics g, Rectangle r, SCContainer container, HashSet<Guid> selectedRules)
        {
            // Insets all cards from the row's top-left corner by one separator.
            r.Offset(RULE_SEPARATOR, RULE_SEPARATOR);

            var smallOffsY = 0;

            {
                var smallRules = container.Rules.Where(x => !x.IsTimedRule).ToArray();
                if (smallRules.Any())
                    smallOffsY = drawRules(g, r, smallRules, selectedRules);
            }

            // With no untimed rules the offset stays 0, so the timed strip starts at the top.
            r.Offset(0, smallOffsY);

            {
                var basicRules = container.Rules.Where(x => x.IsTimedRule).ToArray();
                if (basicRules.Any())
                    drawRules(g, r, basicRules, selectedRules);
            }

            // A placeholder text marks an empty container.
            if (container.Rules.Any() == false)
            {
                g.DrawString("<пусто>", ruleFontSMALL, System.Drawing.Brushes.Silver, r.Left, r.Top);
            }
        }

        /// <summary>
        /// Checks top-level simple rules first, then batch sub-rules, and returns the first card
        /// whose last painted Bounds contains the point; a null container gives null.
        /// </summary>
        public virtual SCRuleSimple GetRuleByPixel(SCContainer container, Point pt)
        {
            if (container == null)
                return null;

            return container.Rules.OfType<SCRuleSimple>().Concat(container.Rules.OfType<SCRuleBatch>().SelectMany(g => g.Rules)).FirstOrDefault(g => g.Bounds.Contains(pt));
        }

        internal string timeFormat = "dd.MM.yy HH:mm";

        /// <summary>
        /// Public, so callers can resize cards; painting and GetRowHeight both read it, which keeps
        /// them in step.
        /// </summary>
        public Size RULE_SIZE = new Size(60, 30);
        public int RULE_SEPARATOR = 3;
        protected int RULE_STATUS_WIDTH = 5;
        protected int smallTextHeight = 12;
        protected int batchStatusHeight = 10;
        protected int batchStatusDistance = 5;
        protected int rowSpace = 10;
        protected int emptyRowHeight = 24;

        protected Font ruleFontSMALL = new Font("Segoe UI", 7, FontStyle.Regular);
        protected Font ruleFontNORMAL = new Font("Segoe UI", 7, FontStyle.Regular);

        /// <summary>
        /// Flags checked in drawRule; the caption is off by default.
        /// </summary>
        protected DrawRuleContent DrawContent = DrawRuleContent.PlanHours | DrawRuleContent.FactHours | DrawRuleContent.VerticalStatus;
    }
}
