/*
 * Gives IComparer implementations for sorting game lists. Announcements sort by ID with the
 * highest first, and board candidates by an AI score chosen at construction. Mail sorts by
 * deletability and then by send tick, servers by ascending ID, and tasks by reward status,
 * completion and ID.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AnnouncementDataComparer : IComparer<AnnouncementData>
{
	public int Compare(AnnouncementData data1, AnnouncementData data2)
	{
		// The arguments are swapped, so higher IDs sort first. For example, IDs 3 and 7 come out
		// as 7 then 3.
		return data2.GetID().CompareTo(data1.GetID());
	}
}

public class BoardDataComparer : IComparer<BoardData>
{
	private e_BoardSortType SortType_ = e_BoardSortType.TotalScores;
	
	/// <summary>
	/// The sort type is fixed for the life of the comparer, so sorting by a different score needs a
	/// new instance.
	/// </summary>
	public BoardDataComparer(e_BoardSortType sortType)
	{
		SortType_ = sortType;
	}

	/// <summary>
	/// Every case compares data1 to data2 and so sorts ascending. The board with the lowest chosen
	/// score ends up first and the highest ends up last.
	/// </summary>
	public int Compare(BoardData data1, BoardData data2)
	{
		switch(SortType_)
		{
			case	e_BoardSortType.BaseScores:
			{
				int result = data1.GetAIBaseScores().CompareTo(data2.GetAIBaseScores());
				return	result;
			}
			
			case	e_BoardSortType.TotalScores:
			{
				int result2 = data1.GetAITotalScores().CompareTo(data2.GetAITotalScores());
				return result2;
			}

			case	e_BoardSortType.CornorCountForMiddle:
			{
				int result3 = data1.GetAICornorCountForMiddle().CompareTo(data2.GetAICornorCountForMiddle());
                return result3;
			}

			case	e_BoardSortType.CornorCountForHard:
			{
				int result4 = data1.GetAICornorCountForHard().CompareTo(data2.GetAICornorCountForHard());
                return result4;
			}

			case	e_BoardSortType.ObstructRivalScores:
			{
				int result5 = data1.GetAIObstructRivalScores().CompareTo(data2.GetAIObstructRivalScores());
                return result5;
			}

			case	e_BoardSortType.EvalScores:
			{
				int result6 = data1.GetEvalScore().CompareTo(data2.GetEvalScore());
                return result6;
			}

			// Any sort type without its own case falls back to total scores, the same as
			// TotalScores.
			default:
			{
				return data1.GetAITotalScores().CompareTo(data2.GetAITotalScores());
			}
		}
	}

}

public class MailDataComparer : IComparer<MailData>
{
	public int Compare(MailData data1, MailData data2)
	{
		// bool.CompareTo puts false before true, so mail with IsCanDelete false sorts ahead. Ties
		// then go by send tick with the arguments swapped, so ticks 100 and 200 come out as 200
		// then 100.
		int result = data1.IsCanDelete().CompareTo(data2.IsCanDelete());
		if (result == 0)
		{
			result = data2.GetSendTick().CompareTo(data1.GetSendTick());
		}
		
		return result;
	}
}

public class ServerInfoComparer : IComparer<ServerInfo>
{
	public int Compare(ServerInfo data1, ServerInfo data2)
	{
		// Ascending ID, so server 1 precedes server 2.
		return data1.ID.CompareTo(data2.ID);
	}
}

public class TaskDataComparer : IComparer<TaskData>
{
	public int Compare(TaskData data1, TaskData data2)
	{
		int result;
		
		// A task whose reward has not been received (false) sorts before one whose reward has.
		result = data1.IsReceiveReward().CompareTo(data2.IsReceiveReward());
		// Equal flags mean both rewards are received or both are not. Received tasks tie-break by
		// ascending ID. Unreceived tasks put accomplished before unaccomplished by swapping the
		// arguments, then tie-break by ascending ID.
		if (result == 0)
		{
			// 两者都已经领取了奖励
			if (data1.IsReceiveReward() && data2.IsReceiveReward())
				result = data1.GetID().CompareTo(data2.GetID());
			
			// 两者都还没有领取了奖励
			if (!data1.IsReceiveReward() && !data2.IsReceiveReward())
			{
				// 按照完成任务与否来进行排序
				result = data2.IsAccomplish().CompareTo(data1.IsAccomplish());
				
				// 具有相同的完成标志
				if (result == 0)
					result = data1.GetID().CompareTo(data2.GetID());
			}
		}
		
		// When neither branch runs, result stays the 0 from the reward comparison.
		return result;
	}
}
