/*
 * Reports the state of method editing: a dirty flag, time segments, the method file path, which
 * kind of object is current and its short ids. It also moves the current object by id and
 * validates the method.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF
	{
	public interface IEditMethodState
		{
		bool IsDirty { get; }

		int[] GetTimeSegments();

		string MethodFilePathName { get; }

		bool CurrentObjectIsSample { get; }
		bool CurrentObjectIsTargetCompound { get; }
		bool CurrentObjectIsTargetQualifier { get; }
		bool CurrentObjectIsCalibration { get; }

		/// <summary>
		/// Ids are short, matching the short ids used for navigation below.
		/// </summary>
		short CurrentTargetCompoundId { get; }
		short CurrentTargetQualifierId { get; }
		short CurrentLevelId { get; }

		IDataRow TargetCompoundRow { get; }

		void NavigateCompound(short compoundId);
		/// <summary>
		/// Qualifier and calibration navigation need the owning compound id as well as their own
		/// id.
		/// </summary>
		void NavigateQualifier(short compoundId, short qualifierId);
		void NavigateCalibration(short compoundId, short levelId);

		/// <summary>
		/// Returns an array of messages, each marked as error, warning or info.
		/// </summary>
		IMethodValidationMessage[] ValidateMethod();
		}
	}
