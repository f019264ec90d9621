/*
 * Writes objects of base type T as JSON objects that start with a $type code, and reads them back
 * into the matching concrete class. PolymorphicJsonTypeRegistry maps between the codes and the
 * classes in both directions.
 */
namespace SELLATIX.ClientAPI {
	using System;
	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;
	using Newtonsoft.Json.Serialization;

	internal class PolymorphicJsonConverter<T> : JsonConverter {
		public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) {
			if(value == null) {
				writer.WriteNull();
				return;
			}

			var valueType = value.GetType();
			// Throws ArgumentException when the runtime type has no PolymorphicJsonTypeAttribute.
			var typeCode = PolymorphicJsonTypeRegistry.GetCodeFromType(valueType);

			writer.WriteStartObject();
			writer.WritePropertyName("$type");
			writer.WriteValue(typeCode);

			// Producing json serializaion to tweak only one function call to serializer
			var contract = (JsonObjectContract)serializer.ContractResolver.ResolveContract(valueType);
			// Writes the contract's properties one by one, so they go into the same object right
			// after the $type entry.
			foreach(var property in contract.Properties) {
				writer.WritePropertyName(property.PropertyName);
				serializer.Serialize(writer, property.ValueProvider.GetValue(value));
			}

			writer.WriteEndObject();
		}

		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer) {
			if(reader.TokenType == JsonToken.Null) {
				return null;
			}

			var token = JToken.ReadFrom(reader);
			Type effectiveType;

			if(token["$type"] != null) {
				// Deserializing specific type
				var typecode = token["$type"].Value<string>();

				// Throws ArgumentException when no scanned assembly declares this code.
				effectiveType = PolymorphicJsonTypeRegistry.GetTypeFromCode(typeof(T), typecode);
			} else {
				// If there is no type, try to deserialize object base class
				effectiveType = objectType;
			}

			// The chosen type needs a parameterless constructor. If $type is absent and objectType
			// is abstract, creating the instance fails here.
			var result = Activator.CreateInstance(effectiveType);

			using(var subReader = token.CreateReader()) {
				serializer.Populate(subReader, result);
			}

			return result;
		}

		public override bool CanConvert(Type objectType) {
			// Claims T and every type assignable to it.
			return typeof(T).IsAssignableFrom(objectType);
		}
	}
}
