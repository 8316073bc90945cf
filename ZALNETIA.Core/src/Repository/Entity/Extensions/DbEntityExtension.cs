using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.OrmLite;
using System;
using System.Linq;
using System.Reflection;
using System.Text;

namespace ZALNETIA.Core.Repository.Entity.Extensions
{
  public static class DbEntityExtension
  {
    // converts a composite id to a where expression.
    public static string CreateWhereExpressionForCompositeId(this IDbEntity entity)
    {
      // Return the type
      Type entityType = entity.GetType();
      // Obtengo el atributo que tiene definido la info del composite id
      CompositeIdentityAttribute entityAttribute = Attribute.GetCustomAttribute(entityType, typeof(CompositeIdentityAttribute)) as CompositeIdentityAttribute;

      if (entityAttribute != null)
      {
        // Inicializo el builder, siempre lo inicializo con el caracter espacio y AND al final de cada elemento
        StringBuilder whereExpression = new StringBuilder(" WHERE ");

        // Itero por los campos que componen el id, uno a uno lo agrego a la expresión en la forma [FieldName] AND
        foreach (string compositeId in entityAttribute.Fields)
        {
          // busco la propiedad que tiene por label Fieldname
          PropertyInfo property = entityType.GetProperty(compositeId);

          // Obtengo el valor actual del campo que componen el id
          object value = property.GetValue(entity);

          // Obtengo el nombre de la columna
          string columnName = OrmLiteConfig.DialectProvider.GetQuotedColumnName(compositeId);
          // Pongo el valor entre comillas simple de la expresión
          value = OrmLiteConfig.DialectProvider.GetQuotedValue(value, value.GetType());
          // Construyo la expresión final, en este caso es columnName = 'value'.
          whereExpression.AppendFormat("{0} = {1}", columnName, value);
          // Si no es el último elemento le agrego el 'AND'
          if (compositeId != entityAttribute.Fields.LastOrDefault()) whereExpression.Append(" AND ");
        }
        return whereExpression.ToString();
      }
      return string.Empty;
    }
  }
}
