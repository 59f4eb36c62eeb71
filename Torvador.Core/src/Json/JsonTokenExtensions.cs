/*
 * Reads JSON token values without throwing: both SafeValue overloads return the given default for
 * a null token and for any conversion error.
 */
using Newtonsoft.Json.Linq;
using System;

namespace Torvador.Core.Json
{
    public static class JsonTokenExtensions
    {
        public static string SafeValue(this JToken token, string defaultValue)
        {
            try
            {
                if (token == null)
                {
                    return defaultValue;
                }

                // A JSON null converts to null rather than to the default, while an object or
                // array throws on this cast and falls back to the default.
                return ((string) token);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        public static int SafeValue(this JToken value, int defaultValue)
        {
            try
            {
                if (value == null)
                {
                    return defaultValue;
                }

                int result;

                // Strings go through Int32.TryParse ("42" gives 42, "4.2" gives the default).
                // Integers are cast, and a value outside the int range throws and falls back.
                // Floats are converted through float and truncated toward zero (2.9 gives 2).
                // Booleans, nulls and all other types give the default.
                switch (value.Type)
                {
                    case JTokenType.String:
                        if (Int32.TryParse((string)value, out result))
                        {
                            return result;
                        }
                        break;
                    case JTokenType.Integer:
                        return ((int)value);
                    case JTokenType.Float:
                        return ((int) (float) value);

                    default:
                        return defaultValue;
                }

                return defaultValue;
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }
    }
}
