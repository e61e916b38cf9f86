/*
 * Extends the data-annotation metadata provider so that every attribute implementing
 * IModelAttribute is stored in the metadata's AdditionalValues under its Name. Views and helpers
 * can then read each attribute by that name.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Web.Mvc;

namespace Welrevio.Apps.Core.Mvc
{
    public class WelrevioMetadataProvider : DataAnnotationsModelMetadataProvider
    {
        protected override ModelMetadata CreateMetadata(IEnumerable<Attribute> attributes,
            Type containerType, Func<object> modelAccessor, Type modelType, string propertyName)
        {
            ModelMetadata metadata = base.CreateMetadata(attributes, containerType, modelAccessor, modelType, propertyName);

            // add model attributes to the additional values.
            var modelAttributes = attributes.OfType<IModelAttribute>().ToList();
            foreach (var modelAttribute in modelAttributes)
            {
                // Two such attributes with the same Name on one property throw instead of one
                // overwriting the other. So does a name the base provider has already added.
                if (metadata.AdditionalValues.ContainsKey(modelAttribute.Name))
                {
                    throw new Exception("There is already an attribute with the name of \"" +
                                        modelAttribute.Name + "\" on this model.");
                }

                metadata.AdditionalValues.Add(modelAttribute.Name, modelAttribute);
            }

            return metadata;
        }
    }
}
