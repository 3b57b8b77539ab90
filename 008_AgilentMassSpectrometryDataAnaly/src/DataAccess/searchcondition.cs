/*
 * Tests one property of a compound, or of its spectra, against a stored value, using the operator
 * built from the given type.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.DataAccess
{
   public class SearchCondition
   {
      #region Private Variables
      private string m_property = null;
      private bool m_isSpectrum = false;
      private SearchOperator m_operator = null;
      private object m_value = null;
      #endregion
      #region Constructors and Destructor
      public SearchCondition(string property, bool isSpectrum, SearchOperatorType type, object value)
      {
         m_property = property;
         m_isSpectrum = isSpectrum;
         m_operator = SearchOperator.Create(type);
         m_value = value;
      }
      #endregion
      #region Public Methods
      /// <summary>
      /// A compound property is read once and compared. A spectrum property matches if any of the
      /// compound's spectra matches. For spectra 3 and 7, a failure on 3 and a match on 7 gives
      /// true, and the loop stops at the first match. A compound with no spectra never matches a
      /// spectrum condition, not even IsNull.
      /// </summary>
      public bool Match(LibraryAccessBase access, int compoundId)
      {
         if (null == access)
         {
            return false;
         }

         bool matched = false;
         object value = null;
         if (m_isSpectrum)
         {
            int[] spectrumIds = access.GetSpectrumIds(compoundId);
            if ((null != spectrumIds) &&
                (0 < spectrumIds.Length))
            {
               for (int i = 0; i < spectrumIds.Length; i++)
               {
                  value = access.GetSpectrumProperty(compoundId, spectrumIds[i], m_property);

                  matched = m_operator.Match(value, m_value);
                  if (matched)
                  {
                     break;
                  }
               }
            }
            else
            {
               matched = false;
            }
         }
         else
         {
            value = access.GetCompoundProperty(compoundId, m_property);

            matched = m_operator.Match(value, m_value);
         }

         return matched;
      }
      #endregion
   }
}
