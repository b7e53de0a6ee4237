/*
 * Provides debug checks for a Unity program. assert logs the caller's file and line plus any
 * supplied values, then pauses the editor. The comparison helpers build Result values that pair a
 * pass flag with a readable message, and Aggregate merges several results into one. The caller
 * location comes from parsing Environment.StackTrace text by fixed frame positions, so it only
 * reads correctly from the expected call depth. Methods marked Conditional on ENABLE_ASSERT are
 * removed from call sites compiled without that symbol, and their argument expressions are not
 * evaluated there.
 */
using System;
using System.Diagnostics;
using UnityEngine;
using System.Text;


namespace RalroTix
{
    /** アサートクラスです。
     プロダクトコード(リリースビルド)内のアサート文は残しつつ、
     リリースビルドから動的に除外できるようにするため、
     ConditionalAttribute を利用して、条件コンパイルしています。
     シンボル名("ENABLE_ASSERT")を含めたコンパイル単位内で条件が有効になります。
    */
    public static class Assert
    {
#region public util

        /// <summary>
        /// Skips the top 2 + skipLevels frames. These are the frames for reading the stack trace
        /// and for this method, plus as many of its callers as skipLevels asks. For example,
        /// skipLevels 1 also hides the method that called stacktrace.
        /// </summary>
        public static string stacktrace( int skipLevels = 0 )
        {
            int skip = 2 + skipLevels;// ターゲット行とどちらも消す。

            // Splitting on both '\r' and '\n' and dropping empty entries leaves one entry per
            // frame, whichever line ending the runtime uses.
            string[] stackTrace = Environment.StackTrace.Split( "\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries );
            if( stackTrace.Length > skip )
            {
                return String.Join( Environment.NewLine, stackTrace, skip, stackTrace.Length - skip );
            }

            // Returned when the stack holds no frames beyond the skipped ones.
            return "<empty>";
        }


        public static string callerFileLine
        {
            get
            {
                // Frame 3 is the caller of assert: frame 0 reads the stack, frame 1 is this getter
                // and frame 2 is assert. Read from anywhere else, this getter names a different
                // frame.
                const int ASSERT_TARGET = 3;
                string[] stackTrace = Environment.StackTrace.Split( "\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries );
                if( stackTrace.Length > 3 )
                {
                    var target = stackTrace[ ASSERT_TARGET ];
                    {
                        var targetSplits = target.Split( " ".ToCharArray( ),StringSplitOptions.RemoveEmptyEntries );

                        var fileWithLine =targetSplits[ targetSplits.Length - 2 ];
                        fileWithLine = fileWithLine.Replace( ":line", string.Empty);
                        var lineNumber = targetSplits[ targetSplits.Length - 1 ];
                        return string.Format( "{0}({1})", fileWithLine, lineNumber);
                    }

                }

                // Reached when the stack has too few frames to contain assert's caller.
                return "<unknown>";
            }
        }

#endregion



#region public core API.

        /// <summary>
        /// With ENABLE_ASSERT undefined in the calling code, the whole call is dropped, including
        /// building the params array.
        /// </summary>
        [Conditional( "ENABLE_ASSERT" )]
        public static void assert( bool condition, params object[] variables )
        {
            // A passing check returns before any stack walk or string formatting.
            if( condition ) return;

            var message = string.Format( "[ASSERT] in {0}", callerFileLine );
            // Each extra value gets its own indexed line; assert(false, x, y) adds "variable 0 :
            // x" and "variable 1 : y".
            for( int i = 0; i < variables.Length; ++i )
            {
                var variable =  variables[ i ];
                message += string.Format("\n  variable {0} : {1}", i,variable);
            }

            // Exceptions from logging or breaking are swallowed, so a failed assert never throws
            // into the checked code.
            try
            {
                doLogAndBreak( message );
            }
            catch( Exception)
            {
            }
        }

        private static void doLogAndBreak( string message )
        {
            // LogError records the message in the Unity console; Debug.Break then pauses the
            // editor so the state can be inspected.
            UnityEngine.Debug.LogError( message );
            UnityEngine.Debug.Break();

        }

#endregion



#region public API.

        /// <summary>
        /// object.Equals treats two nulls as equal and does not throw on a null actual value. Value
        /// types are boxed and compared with their own Equals.
        /// </summary>
        public static Result Equal<T>( string argumentName, T actualValue, T expectedValue )
        {
            return new Result( )
            {
                isConditionEnforced = object.Equals( actualValue, expectedValue )
                ,
                message = string.Format( "Variable \"{0}\". Is: {1}. Should be: {2}", argumentName, actualValue, expectedValue )
            };
        }

        /// <summary>
        /// The message shows only the forbidden value; the actual value is passed but the format
        /// has no {1}.
        /// </summary>
        public static Result NotEqual<T>( string argumentName, T actualValue, T expectedValue )
        {
            return new Result( )
            {
                isConditionEnforced = !object.Equals( actualValue, expectedValue )
                ,
                message = string.Format( "Variable \"{0}\". Should not be: {2}", argumentName, actualValue, expectedValue )
            };
        }

        /// <summary>
        /// CompareTo throws if actualValue is null. Built-in types also throw ArgumentException
        /// when the comparison value has another type, such as an int compared with a boxed long.
        /// </summary>
        public static Result Lesser( string argumentName, IComparable actualValue, IComparable comparisonValue )
        {
            return new Result( )
            {
                isConditionEnforced = ( actualValue.CompareTo( comparisonValue ) < 0 )
                ,
                message = string.Format( "Variable \"{0}\". Is: {1}. Should be: <{2}", argumentName, actualValue, comparisonValue )
            };
        }

        public static Result Lesser( string argumentName, int actualValue, int comparisonValue )
        {
            return new Result( )
            {
                isConditionEnforced = ( actualValue < comparisonValue )
                ,
                message = string.Format( "Variable \"{0}\". Is: {1}. Should be: <{2}", argumentName, actualValue, comparisonValue )
            };
        }

        /// <summary>
        /// The int is converted to float before comparing, so large values lose precision. With
        /// 16777216f &lt; 16777217, the int becomes 16777216f and the check fails.
        /// </summary>
        public static Result Lesser( string argumentName, float actualValue, int comparisonValue )
        {
            return new Result( )
            {
                isConditionEnforced = ( actualValue < comparisonValue )
                ,
                message = string.Format( "Variable \"{0}\". Is: {1}. Should be: <{2}", argumentName, actualValue, comparisonValue )
            };
        }

        /// <summary>
        /// The uint is converted to float as well, with the same rounding for values above 2^24.
        /// </summary>
        public static Result Lesser( string argumentName, float actualValue, uint comparisonValue )
        {
            return new Result( )
            {
                isConditionEnforced = ( actualValue < comparisonValue )
                ,
                message = string.Format( "Variable \"{0}\". Is: {1}. Should be: <{2}", argumentName, actualValue, comparisonValue )
            };
        }


        public static Result LesserEqual( string argumentName, IComparable actualValue, IComparable comparisonValue )
        {
            return new Result( )
            {
                isConditionEnforced = ( actualValue.CompareTo( comparisonValue ) <= 0 )
                ,
                message = string.Format( "Variable \"{0}\". Is: {1}. Should be: <={2}", argumentName, actualValue, comparisonValue )
            };
        }

        public static Result LesserEqual( string argumentName, int actualValue, int comparisonValue )
        {
            return new Result( )
            {
                isConditionEnforced = ( actualValue <= comparisonValue )
                ,
                message = string.Format( "Variable \"{0}\". Is: {1}. Should be: <={2}", argumentName, actualValue, comparisonValue )
            };
        }

        public static Result LesserEqual( string argumentName, float actualValue, int comparisonValue )
        {
            return new Result( )
            {
                isConditionEnforced = ( actualValue <= comparisonValue )
                ,
                message = string.Format( "Variable \"{0}\". Is: {1}. Should be: <={2}", argumentName, actualValue, comparisonValue )
            };
        }

        public static Result LesserEqual( string argumentName, float actualValue, uint comparisonValue )
        {
            return new Result( )
            {
                isConditionEnforced = ( actualValue <= comparisonValue )
                ,
                message = string.Format( "Variable \"{0}\". Is: {1}. Should be: <={2}", argumentName, actualValue, comparisonValue )
            };
        }


        public static Result Greater( string argumentName, IComparable actualValue, IComparable comparisonValue )
        {
            return new Result( )
            {
                isConditionEnforced = ( actualValue.CompareTo( comparisonValue ) > 0 )
                ,
                message = string.Format( "Variable \"{0}\". Is: {1}. Should be: >{2}", argumentName, actualValue, comparisonValue )
            };
        }

        /// <summary>
        /// Mixed float/int overload; the int is converted to float before comparing, as in Lesser.
        /// </summary>
        public static Result Greater( string argumentName, float actualValue, int comparisonValue )
        {
            return new Result( )
            {
                isConditionEnforced = ( actualValue > comparisonValue )
                ,
                message = string.Format( "Variable \"{0}\". Is: {1}. Should be: >{2}", argumentName, actualValue, comparisonValue )
            };
        }

        public static Result Greater( string argumentName, int actualValue, int comparisonValue )
        {
            return new Result( )
            {
                isConditionEnforced = ( actualValue > comparisonValue )
                ,
                message = string.Format( "Variable \"{0}\". Is: {1}. Should be: >{2}", argumentName, actualValue, comparisonValue )
            };
        }

        public static Result Greater( string argumentName, float actualValue, uint comparisonValue )
        {
            return new Result( )
            {
                isConditionEnforced = ( actualValue > comparisonValue )
                ,
                message = string.Format( "Variable \"{0}\". Is: {1}. Should be: >{2}", argumentName, actualValue, comparisonValue )
            };
        }


        public static Result GreaterEqual( string argumentName, IComparable actualValue, IComparable comparisonValue )
        {
            return new Result( )
            {
                isConditionEnforced = ( actualValue.CompareTo( comparisonValue ) >= 0 )
                ,
                message = string.Format( "Variable \"{0}\". Is: {1}. Should be: >={2}", argumentName, actualValue, comparisonValue )
            };
        }

        public static Result GreaterEqual( string argumentName, int actualValue, int comparisonValue )
        {
            return new Result( )
            {
                isConditionEnforced = ( actualValue >= comparisonValue )
                ,
                message = string.Format( "Variable \"{0}\". Is: {1}. Should be: >={2}", argumentName, actualValue, comparisonValue )
            };
        }

        public static Result GreaterEqual( string argumentName, float actualValue, int comparisonValue )
        {
            return new Result( )
            {
                isConditionEnforced = ( actualValue >= comparisonValue )
                ,
                message = string.Format( "Variable \"{0}\". Is: {1}. Should be: >={2}", argumentName, actualValue, comparisonValue )
            };
        }

        public static Result GreaterEqual( string argumentName, float actualValue, uint comparisonValue )
        {
            return new Result( )
            {
                isConditionEnforced = ( actualValue >= comparisonValue )
                ,
                message = string.Format( "Variable \"{0}\". Is: {1}. Should be: >={2}", argumentName, actualValue, comparisonValue )
            };
        }

        /// <summary>
        /// Starts as passing, so an empty array yields a passing Result with an empty message. The
        /// loop does not stop at the first failure, so the message lists every failing result in
        /// order. Each failing message is followed by "\n". For example, if only the second of
        /// three results fails, the aggregate is false with that message plus a newline.
        /// </summary>
        public static Result Aggregate( Result[] results )
        {
            var aggregatedMessage = new StringBuilder();


            var isConditionEnforced = true;
            foreach( var aResult in results )
            {
                isConditionEnforced = isConditionEnforced && aResult.isConditionEnforced;
                if( ! aResult.isConditionEnforced )
                {
                    aggregatedMessage.AppendFormat( "{0}\n", aResult.message );
                }
            }

            return new Result( )
            {
                isConditionEnforced = isConditionEnforced
                ,
                message = aggregatedMessage.ToString( )
            };
        }

        /// <summary>
        /// Being Conditional, calls without ENABLE_ASSERT also skip building the Result argument,
        /// so a helper call passed inline is never run.
        /// </summary>
        [Conditional( "ENABLE_ASSERT" )]
        public static void Fatal( Result result, string consequence )
        {
            if( ! result.isConditionEnforced )
            {
            }
        }

        [Conditional( "ENABLE_ASSERT" )]
        public static void Nonfatal( Result result, string consequence )
        {
            if( ! result.isConditionEnforced )
            {
            }
        }


#endregion
        

#region types

        /// <summary>
        /// A struct, so it is copied on assignment. Its default value has isConditionEnforced false
        /// and message null, which counts as a failure.
        /// </summary>
        public struct Result
        {
            public bool isConditionEnforced;
            public string message;
        }

#endregion
    }
}
