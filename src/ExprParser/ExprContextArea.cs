/*
 * Records where in the source text something lies, as start and end positions, and merges such
 * areas. Combine flattens any nesting into copies of the simple areas and joins pairs that overlap
 * or touch until none do. A single survivor comes back as a simple area; several are wrapped in a
 * complex one.
 */
using System.Collections.Generic;
using System.Linq;

namespace ExprParser
{
	/// <summary>
	/// A part of the source text, made of one range (SimpleExprContextArea) or of several
	/// (ComplexExprContextArea).
	/// </summary>
	public abstract class ExprContextArea
	{
		public string debug_name = "";

		/// <summary>
		/// A simple area answers itself; a complex one answers its list, which may hold further
		/// complex areas.
		/// </summary>
		public abstract IList<ExprContextArea> GetSubAreas();
	}

	public sealed class SimpleExprContextArea : ExprContextArea
	{
		public int StartPos, EndPos;
		public void InitSimpleArea()
		{
        }
        
		public override IList<ExprContextArea> GetSubAreas()=>new ExprContextArea[] { this };
		
		/// <summary>
		/// Flattens recursively: a simple area yields itself, and a complex one yields the simple
		/// areas under each of its sub-areas, in list order.
		/// </summary>
		public static IEnumerable<SimpleExprContextArea> GetAllSimpleAreas(ExprContextArea a) => a.GetSubAreas().SelectMany(x => x is SimpleExprContextArea ? new ExprContextArea[] { x }.Cast<SimpleExprContextArea>() : GetAllSimpleAreas(x));
		
		/// <summary>
		/// Two areas touch when they overlap or when one ends right before the other starts: [0,3]
		/// and [4,6] become [0,6], but [0,3] and [5,6] stay apart. The third test catches a2 lying
		/// inside a1, which the first two miss. On success a1 is replaced by a new object, and the
		/// old one is left unchanged.
		/// </summary>
		public static bool TryCombine(ref SimpleExprContextArea a1, SimpleExprContextArea a2)
        {
            var touching = (a1.StartPos >= a2.StartPos - 1 && a1.StartPos <= a2.EndPos + 1)
                || (a1.EndPos >= a2.StartPos - 1 && a1.EndPos <= a2.EndPos + 1)
                || (a2.StartPos >= a1.StartPos - 1 && a2.StartPos <= a1.EndPos + 1);
            if (touching)
			{
                a1 = new SimpleExprContextArea(PABCSystem.PABCSystem.Min(a1.StartPos, a2.StartPos), PABCSystem.PABCSystem.Max(a1.EndPos, a2.EndPos), PABCSystem_implementation______.PABCSystem_implementation______.JoinIntoString(new string[2] { a1.debug_name, a2.debug_name }.Where(IsNonEmptyName), "+"));
			}
			return touching;
        }

        /// <summary>
        /// The fields are set before the check, so the exception can report both bounds; a single
        /// position, with p1 equal to p2, is allowed.
        /// </summary>
        public  SimpleExprContextArea(int p1, int p2, string debug_name = "")
        {
            InitSimpleArea();
            this.StartPos = p1;
            this.EndPos = p2;
            this.debug_name = debug_name;
			if (p2 < p1)
				throw new UnexpectedExprContextDataException(this);
        }
        protected internal SimpleExprContextArea()
        {
            InitSimpleArea();
        }

        /// <summary>
        /// Gives the same sequence as GetAllSimpleAreas.
        /// </summary>
        protected internal static IEnumerable<SimpleExprContextArea> CollectSimpleAreas(ExprContextArea area)
        {
            if (area is SimpleExprContextArea)
            {
                return new ExprContextArea[] { area }.Cast<SimpleExprContextArea>();
            }
            else return GetAllSimpleAreas(area);
        }

        protected internal static bool IsNonEmptyName(string name)
        {
            return name != "";
        }

    }
	
	public sealed class ComplexExprContextArea : ExprContextArea
	{
		public IList<ExprContextArea> SubAreas;
		public void InitComplexArea()
		{
        }
        
		public override IList<ExprContextArea> GetSubAreas() => SubAreas;
		
		public static ExprContextArea Combine(string debug_name, params ExprContextArea[] a)
		{
			var simple_areas = a.SelectMany(SimpleExprContextArea.GetAllSimpleAreas).Select(x => new SimpleExprContextArea(x.StartPos, x.EndPos, x.debug_name)).ToList();
			// The areas are copies, so the caller's own keep their names; the copies' names are
			// cleared first so that the merges below join no stale names; debug_name then names
			// the whole result.
			simple_areas.ForEach(ClearDebugName);
			// Each call merges one pair and returns, so the loop ends only after a full scan finds
			// no touching pair. For [0,2], [5,7], [3,4]: [3,4] joins [5,7] into [3,7], which then
			// joins [0,2] into [0,7].
			while (TryMergeAreas(simple_areas)) { }
			if (simple_areas.Count == 1)
			{
				var area = simple_areas[0]; area.debug_name = debug_name; return area;
			}
			return new ComplexExprContextArea()
			{
				SubAreas = simple_areas.ConvertAll(ToContextArea),
				debug_name = debug_name
			};
		}

		/// <summary>
		/// Without a name, the result is named by the non-empty names of the given areas joined
		/// with "+". Those names are read here, before Combine clears its copies.
		/// </summary>
		public static ExprContextArea Combine(params ExprContextArea[] a) => Combine(PABCSystem_implementation______.PABCSystem_implementation______.JoinIntoString((a).Select(GetDebugName).Where(IsNonEmptyText), "+"), a);

		
        public ComplexExprContextArea()
        {
            InitComplexArea();
        }

        public static void ClearDebugName(SimpleExprContextArea area)
        {
            area.debug_name = "";
        }

        public static bool TryMergeAreas(List<SimpleExprContextArea> areas)
        {
            // Pairs are scanned from the end; since j is always greater than i, removing j never
            // shifts the merged area at i.
            for (int i = areas.Count - 2; i >= 0; i--)
            {
                for (int j = areas.Count - 1; j > i; j--)
                {
                    var merged = areas[i];
                    // TryCombine swaps in a new object through merged, so the merged area must be
                    // written back into areas[i].
                    if (SimpleExprContextArea.TryCombine(ref merged, areas[j]))
                    {
                        areas[i] = merged;
                        areas.RemoveAt(j);
                        return true; // начать цикл новый
                    }
                }
            }
            return false;
        }

        public static ExprContextArea ToContextArea(SimpleExprContextArea area)
        {
            return area;
        }

        public static string GetDebugName(ExprContextArea area)
        {
            return area.debug_name;
        }

        public static bool IsNonEmptyText(string text)
        {
            return text != "";
        }

    }
}
