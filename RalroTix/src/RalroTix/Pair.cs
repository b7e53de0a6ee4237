using System;
using System.Collections;
using System.Collections.Generic;



namespace RalroTix {
	/// <summary>
	/// A simple pair.
	/// </summary>
	public struct Pair<A,B> : IComparable, IEquatable<Pair<A,B>>, IComparable<Pair<A,B>> {
		public A a;
		public B b;

		public Pair( A first, B second ) {
			a = first;
			b = second;
		}
		
		#region Code generation

		/// <summary>
		/// Referencing enforceCodeGeneration is enough to make the ahead-of-time compiler emit
		/// these generic methods; the method itself is never meant to run.
		/// </summary>
		static Pair () {
			// this is just to ensure the used generic Comparable methods are ahead-of-time-compiled (on iOS),
			// allowing to use all methods of Memory without AOT exception.
			F.ignore( new Action( enforceCodeGeneration ) );
		}
		
		/// This method just forces the compilation of certain used methods on iOS.
		private static void enforceCodeGeneration() {
			var p = new Pair<A,B>( default(A), default(B) );
			object obj = default(Pair<A,B>);
			p.Equals(obj);
			p.Equals(p);
			p.CompareTo(obj);
			p.CompareTo(p);
			p.GetHashCode();
			p.ToString();
		}

		#endregion

		#region Public

		/// Compares with the parameter, maintaining the comparison order. That is, a is compared
		/// to the parameter's a and so on. The order is a, b.
		/// <param name="obj">The parameter to compare to.</param>
		/// <returns>True if they are equals, false otherwise.</returns>
		public override bool Equals( object obj ) {
			return E.hasType( obj, typeof(Pair<A,B>) ) && Equals ( (Pair<A,B>)obj );
		}
		
		/// Compares with the parameter, maintaining the comparison order. That is, a is compared
		/// to the parameter's a and so on. The order is a, b.
		/// <param name="p">The parameter to compare to.</param>
		/// <returns>True if they are equals, false otherwise.</returns>
		public bool Equals( Pair<A,B> p ) {
			// Equality compares a first, then b, while ordering below compares b first.
			return a.isEqualTo( p.a ) && b.isEqualTo( p.b );
		}

		
		/// Compares with the parameter, maintaining the comparison order. That is, a is compared
		/// to the parameter's a and so on. The order is b, a.
		/// <param name="obj">The parameter to compare to.</param>
		/// <returns></returns>
		public int CompareTo( object obj ) {
			// Throws if obj is not a Pair of the same type arguments.
			return CompareTo( (Pair<A,B>)obj );
		}

		/// Compares with the parameter, maintaining the comparison order. That is, a is compared
		/// to the parameter's a and so on. The order is b, a.
		/// <param name="p">The parameter to compare to.</param>
		/// <returns></returns>
		public int CompareTo( Pair<A,B> p ) {
			// Ordering is by b, then by a as a tie-breaker. For example, (5,1) sorts before (1,2).
			int cmpB = b.compareWith( p.b );
			return cmpB != 0 ? cmpB : a.compareWith( p.a );
		}

		/// <summary>
		/// Gets the hash code based on @a and @b values.
		/// </summary>
		/// <returns>The hash code.</returns>
		public override int GetHashCode() {
			// The hash combines both members, so pairs that are Equal get the same hash.
			return M.hash ( a.hash(), b.hash() );
		}

		/// <summary>
		/// Returns a string such as "(a b)".
		/// </summary>
		/// <returns>The string.</returns>
		public override string ToString() {
			return string.Format ( "({0} {1})", a, b );
		}

		#endregion

	}



	/// <summary>
	/// Holds utilities extension methods over pairs.
	/// </summary>
	static public class Pair {

		#region Pair-wise

		/// <summary>
		/// Calculates the cartesian product, or product for short. The result is iterated as pairs of the first 
		/// sequence emneber with a member of the second one. For example:
		/// first = {1, 3}; second = {4, 5, 8}; result = {{1,4}, {1,5}, {1,8}, {3,4}, {3,5}, {3,8}}
		/// </summary>
		/// <param name="first">The first list - the 'a' term of the pairs.</param>
		/// <param name="second">The second list - the 'b' term of the pairs.</param>
		/// <typeparam name="A">Type of member of first list.</typeparam>
		/// <typeparam name="B">Type of member of the second list.</typeparam>
		/// <returns>The list of results.</returns>
		static public IEnumerable<Pair<A,B>> product<A,B>( IEnumerable<A> first, IEnumerable<B> second ) {
			// If either sequence is null the result is empty rather than an exception.
			if ( areNotNull ( first, second ) ) {
				// this code is as such because it auto-converts to a much more efficient index-based iteration when
				// classic arrays or generic lists are used.
				var listA = first as IList<A>;
				var listB = second as IList<B>;
				// A single struct is reused and yielded by value, so each consumer receives its
				// own copy.
				Pair<A,B> pair = new Pair<A,B> ();
				if ( areNotNull ( listA, listB ) ) {
					// The counts are read once, so lists that change size during iteration are not
					// seen.
					int lenA = listA.Count, lenB = listB.Count;
					for ( int iA = 0; iA < lenA; iA++ ) {
						A valA = listA[iA];
						for ( int iB = 0; iB < lenB; iB++ ) {
							pair.a = valA;
							pair.b = listB[iB];
							yield return pair;
						}
					}
				} else {
					// The fallback enumerates second once for every element of first, so second
					// must be re-enumerable.
					foreach ( A valA in first ) {
						foreach ( B valB in second ) {
							pair.a = valA;
							pair.b = valB;
							yield return pair;
						}
					}
				}
			}
		}

		/// <summary>
		/// Similar to product() in that it combines each first list element with each element of the second list, but rather than using each
		/// combination it zips them up. For example:
		/// first = {1, 3}; second = {4, 5, 8}; result = {{1,4}, {3,5}}
		/// </summary>
		/// <param name="first">The first list - the 'a' term of the pairs.</param>
		/// <param name="second">The second list - the 'b' term of the pairs.</param>
		/// <typeparam name="A">Type of member of first list.</typeparam>
		/// <typeparam name="B">Type of member of the second list.</typeparam>
		/// <returns>The list of results.</returns>
		static public IEnumerable<Pair<A,B>> zip<A,B>( IEnumerable<A> first, IEnumerable<B> second ) {
			if ( areNotNull ( first, second ) ) {
				var listA = first as IList<A>;
				var listB = second as IList<B>;
				Pair<A,B> pair = new Pair<A,B> ();
				if ( areNotNull ( listA, listB ) ) {
					// Stops at the shorter input. For example, lengths 2 and 3 give 2 pairs.
					int length = Math.Min ( listA.Count, listB.Count );
					for ( int i = 0; i < length; i++ ) {
						pair.a = listA[i];
						pair.b = listB[i];
						yield return pair;
					}
				} else {
					using ( var iteratorA = first.GetEnumerator () ) {
						using ( var iteratorB = second.GetEnumerator () ) {
							// Stops as soon as either enumerator is exhausted; A is advanced
							// first, so one extra element of first may be consumed.
							while ( iteratorA.MoveNext() && iteratorB.MoveNext() ) {
								pair.a = iteratorA.Current;
								pair.b = iteratorB.Current;
								yield return pair;
							}
						}
					}
				}
			}
		}

		#endregion

		#region Utility methods

		static private bool areNotNull( object x, object y ) {
			return x != null && y != null;
		}

		#endregion

	}

}
