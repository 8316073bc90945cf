/*
 * Pins down the naming and merge helpers of the Swagger2 common model: how an operation's request
 * and response type names are derived, how parameter lists merge, and how property paths are read
 * and written by string.
 */
using Swagger2.Common;
using Swagger2.Common.DTO;
using Xunit;

namespace Swagger2.Tests
{
    public class OperationNamingTests
    {
        [Fact]
        public void RequestTypeNameComesFromReferenceThenBodyThenRoute()
        {
            // RequestType's reference wins, and the part after "#/definitions/" becomes the name.
            var byRef = new Operation { RequestType = new Schema { Ref = "#/definitions/PetRequest" }, Parameters = new ParametersList() };
            Assert.Equal("PetRequest", byRef.GetRequestTypeName("/pets", "Get"));

            // Without RequestType, the parameter named "body" supplies the reference, and the
            // "query" parameter before it is passed over.
            var byBody = new Operation { Parameters = new ParametersList { new Parameter { Name = "query" }, new Parameter { Name = "body", Schema = new Schema { Ref = "#/definitions/NewPet" } } } };
            Assert.Equal("NewPet", byBody.GetRequestTypeName("/pets", "Post"));

            var byRoute = new Operation { Parameters = new ParametersList() };
            // With neither, the name comes from the route and the verb: "pets/{id}" with "Get"
            // gives "Pets_id_Get_Request", with the braces dropped, the first letter capitalised
            // and the parts joined by underscores.
            Assert.Equal("Pets_id_Get_Request", byRoute.GetRequestTypeName("pets/{id}", "Get"));
            // A null route gives null rather than a name.
            Assert.Null(byRoute.GetRequestTypeName(null, "Get"));
        }

        [Fact]
        public void ResponseTypeNameIsVoidWithoutA200Schema()
        {
            Assert.Equal("void", new Operation().GetResponseTypeName());
            // Only a 200 response's schema counts, so a 404 schema still leaves the name "void".
            Assert.Equal("void", new Operation { Responses = new Responses { { 404, new Response { Schema = new Schema { Ref = "#/definitions/Error" } } } } }.GetResponseTypeName());
            Assert.Equal("Pet", new Operation { Responses = new Responses { { 200, new Response { Schema = new Schema { Ref = "#/definitions/Pet" } } } } }.GetResponseTypeName());
        }

        [Fact]
        public void MergeReplacesParametersByNameAndAppendsNewOnes()
        {
            var first = new ParametersList { new Parameter { Name = "a", Description = "old" }, new Parameter { Name = "b" } };
            // Merge changes the first list in place and returns it. The later "a" replaces the
            // earlier one in its slot, and the new "c" is appended at the end.
            var merged = first.Merge(null, new ParametersList { new Parameter { Name = "a", Description = "new" }, new Parameter { Name = "c" } });

            Assert.Same(first, merged);
            Assert.Equal(new[] { "a", "b", "c" }, merged.ConvertAll(p => p.Name));
            Assert.Equal("new", merged[0].Description);
        }

        [Fact]
        public void PropertyPathsAreWalkedWithoutThrowing()
        {
            var item = new PathItem();
            // SetPropertyValue finds the Get property by name and stores the operation in it.
            item.SetPropertyValue("Get", new Operation { Summary = "list" });
            Assert.Equal("list", item.GetPropertyValue<string>("Get.Summary"));
            // Dotted paths are followed one property at a time. A step that is null, such as the
            // unset Post, or a name that does not exist gives null rather than an exception.
            Assert.Null(item.GetPropertyValue("Post.Summary"));
            Assert.Null(item.GetPropertyValue("Missing"));
        }
    }
}
