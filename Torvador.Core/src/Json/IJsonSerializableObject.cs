/*
 * Generic contract for turning a JSON object into a list of T.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Torvador.Core.Json {
    public interface IJsonSerializableObject<T> {
        List<T> FromJson(JObject jsonModel);
    }
}
