/*
 * Holds an ordered list of search conditions and tests a compound against all of them, matching
 * only when every condition matches.
 */
using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.DataAccess
{
   public class SearchConditions
   {
      #region Private Variables
      private List<SearchCondition> m_conditions = null;
      #endregion
      #region Constructors
      public SearchConditions()
      {
         m_conditions = new List<SearchCondition>();
      }
        #endregion
      #region Public Properties
      public int Count
      {
         get
         {
            return m_conditions.Count;
         }
      }
        #endregion
      #region Public Methods
      public void Add(SearchCondition condition)
      {
         m_conditions.Add(condition);
      }

      /// <summary>
      /// An empty set matches nothing. Otherwise the loop returns false at the first failing
      /// condition, so later conditions are never queried; with three conditions where the first
      /// fails, only one lookup is made.
      /// </summary>
      public bool Match(LibraryAccessBase access, int compoundId)
      {
         if ((null == m_conditions) ||
             (0 == m_conditions.Count))
         {
            return false;
         }

         for (int i = 0; i < m_conditions.Count; i++)
         {
            if (!m_conditions[i].Match(access, compoundId))
            {
               return false;
            }
         }
      
         return true;
      }
        #endregion
   }
}
