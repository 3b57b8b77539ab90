/*
 * Defines the comparison operators that search conditions use; each subclass compares a stored
 * property value, value1, with the user's value, value2. Create maps an operator type to its
 * subclass and returns null for a type it does not list. RequiresValue tells the dialog that only
 * IsNull and NotNull work without a value.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.DataAccess
{
   public abstract class SearchOperator
   {
      #region Public Methods
      public abstract bool Match(object value1, object value2);
      #endregion

      #region Public Static Methods
      public static SearchOperator Create(SearchOperatorType type)
      {
         switch (type)
         {
         case SearchOperatorType.IsNull:
            return new IsNullOperator();

         case SearchOperatorType.NotNull:
            return new NotNullOperator();

         case SearchOperatorType.Equal:
            return new EqualOperator();

         case SearchOperatorType.NotEqual:
            return new NotEqualOperator();

         case SearchOperatorType.Contains:
            return new ContainsOperator();

         case SearchOperatorType.NotContains:
            return new NotContainsOperator();

         case SearchOperatorType.Greater:
            return new GreaterOperator();

         case SearchOperatorType.GreaterEqual:
            return new GreaterEqualOperator();

         case SearchOperatorType.Less:
            return new LessOperator();

         case SearchOperatorType.LessEqual:
            return new LessEqualOperator();

         default:
            return null;
         }
      }

      /// <summary>
      /// Any type not listed, including enum members added later, is treated as needing a value.
      /// </summary>
      public static bool RequiresValue(SearchOperatorType type)
      {
         switch (type)
         {
         case SearchOperatorType.IsNull:
         case SearchOperatorType.NotNull:
            return false;

         default:
            return true;
         }
      }
      #endregion
   }

   public class IsNullOperator : SearchOperator
   {
      /// <summary>
      /// Looks only at the stored value; value2 is ignored.
      /// </summary>
      public override bool Match(object value1, object value2)
      {
         return (null == value1);
      }
   }

   public class NotNullOperator : SearchOperator
   {
      public override bool Match(object value1, object value2)
      {
         return (null != value1);
      }
   }

   public class EqualOperator : SearchOperator
   {
      /// <summary>
      /// Two nulls are equal. Otherwise object.Equals decides, and for boxed numbers it also
      /// compares type, so an int 5 against a double 5.0 is not equal.
      /// </summary>
      public override bool Match(object value1, object value2)
      {
         if (null == value1)
         {
            return (null == value2);
         }

         return value1.Equals(value2);
      }
   }

   public class NotEqualOperator : SearchOperator
   {
      public override bool Match(object value1, object value2)
      {
         if (null == value1)
         {
            return (null != value2);
         }

         return !value1.Equals(value2);
      }
   }

   public class ContainsOperator : SearchOperator
   {
      /// <summary>
      /// Ordinal, case-sensitive substring test; a null or non-string on either side gives false.
      /// </summary>
      public override bool Match(object value1, object value2)
      {
         // Only support string.
         string s1 = value1 as string;
         string s2 = value2 as string;
         if ((null == s1) ||
            (null== s2))
         {
            return false;
         }

         return s1.Contains(s2);
      }
   }

   public class NotContainsOperator : SearchOperator
   {
      /// <summary>
      /// Null or non-string input also gives false, so NotContains is not the negation of Contains
      /// in those cases: a null property fails both.
      /// </summary>
      public override bool Match(object value1, object value2)
      {
         // Only support string.
         string s1 = value1 as string;
         string s2 = value2 as string;
         if ((null == s1) ||
            (null == s2))
         {
            return false;
         }

         return (!s1.Contains(s2));
      }
   }

   public class GreaterOperator : SearchOperator
   {
      /// <summary>
      /// A null property never compares. Otherwise value1 must implement IComparable, and the sign
      /// of CompareTo decides; 10.5 against 10.0 is positive, so it is greater. The built-in
      /// numeric types throw ArgumentException when value2 is a different type.
      /// </summary>
      public override bool Match(object value1, object value2)
      {
         if (null == value1)
         {
            return false;
         }

         IComparable c1 = (IComparable)value1;
         return (0 < c1.CompareTo(value2));
      }
   }

   public class GreaterEqualOperator : SearchOperator
   {
      public override bool Match(object value1, object value2)
      {
         if (null == value1)
         {
            return false;
         }

         IComparable c1 = (IComparable)value1;
         return (0 <= c1.CompareTo(value2));
      }
   }

   public class LessOperator : SearchOperator
   {
      /// <summary>
      /// As with Greater, a null property fails every ordering test, Less included.
      /// </summary>
      public override bool Match(object value1, object value2)
      {
         if (null == value1)
         {
            return false;
         }

         IComparable c1 = (IComparable)value1;
         return (0 > c1.CompareTo(value2));
      }
   }

   public class LessEqualOperator : SearchOperator
   {
      public override bool Match(object value1, object value2)
      {
         if (null == value1)
         {
            return false;
         }

         IComparable c1 = (IComparable)value1;
         return (0 >= c1.CompareTo(value2));
      }
   }
}
