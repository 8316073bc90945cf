/*
 * Defines a small ServiceStack API of pet routes and checks how the Swagger 2.0 exporter turns the
 * host's routes into paths, parameters and definitions. Each test first configures the endpoint
 * host over the assembly holding these services and then calls Generate, which describes the
 * routes of that configured host.
 */
using System.Collections.Generic;
using System.Linq;
using ServiceStack.ServiceHost;
using ServiceStack.ServiceInterface;
using ServiceStack.WebHost.Endpoints;
using Swagger2.Common.DTO;
using Swagger2.Export;
using Xunit;

namespace Pets.Api
{
    // The exporter leaves out request types whose full name contains "Swagger", so the tiny
    // API lives in a namespace of its own.
    [Route("/pets/{Id}", "GET")]
    public class GetPet : IReturn<Pet>
    {
        /// <summary>
        /// This property is marked as a path parameter, so the test expects In "path" and Required
        /// true for it.
        /// </summary>
        [ApiMember(ParameterType = "path")]
        public int Id { get; set; }

        /// <summary>
        /// This nullable property has no marking, and the test expects it to appear as a query
        /// parameter on the GET.
        /// </summary>
        public bool? Full { get; set; }
    }

    /// <summary>
    /// Only POST is routed here, on a path separate from the GET.
    /// </summary>
    [Route("/pets", "POST")]
    public class NewPet : IReturn<Pet>
    {
        public string Name { get; set; }
    }

    public class Pet
    {
        public int Id { get; set; }
        /// <summary>
        /// This list property is expected to appear in the Pet definition with type "array".
        /// </summary>
        public List<string> Tags { get; set; }
    }

    /// <summary>
    /// The return values are never checked; only the request types and the verbs their methods
    /// answer matter to the tests.
    /// </summary>
    public class PetService : Service
    {
        public Pet Get(GetPet request) => new Pet { Id = request.Id };
        public Pet Post(NewPet request) => new Pet();
    }

    /// <summary>
    /// One route carries two verbs, and the second test checks that both operations get the path
    /// parameter.
    /// </summary>
    [Route("/pets/{Id}/photo", "GET PUT")]
    public class PetPhoto : IReturn<Pet>
    {
        [ApiMember(ParameterType = "path")]
        public int Id { get; set; }

        /// <summary>
        /// This byte array is expected to appear as a parameter of type "string" with format
        /// "byte".
        /// </summary>
        public byte[] Image { get; set; }
    }

    public class PetPhotoService : Service
    {
        public Pet Get(PetPhoto request) => new Pet { Id = request.Id };
        public Pet Put(PetPhoto request) => new Pet { Id = request.Id };
    }
}

namespace Swagger2.Tests
{
    using Pets.Api;

    public class ExporterTests
    {
        [Fact]
        public void RoutesOfTheHostBecomePathsParametersAndDefinitions()
        {
            // The host is configured again in each test, so neither test relies on the other
            // having run first.
            EndpointHost.ConfigureHost(new BasicAppHost(), "Pets", new ServiceManager(typeof(PetService).Assembly));

            var doc = new Exporter(null).Generate<Common.DTO.Swagger2>();

            var get = doc.Paths["/pets/{Id}"].Get;
            // The /pets/{Id} path has only a GET; the POST lives under /pets.
            Assert.Null(doc.Paths["/pets/{Id}"].Post);
            var id = get.Parameters.Single(p => p.Name == "Id");
            Assert.Equal("path", id.In);
            Assert.True(id.Required);
            Assert.Equal("query", get.Parameters.Single(p => p.Name == "Full").In);
            // The 200 response refers to the Pet definition by its full type name.
            Assert.Equal("#/definitions/Pets.Api.Pet", get.Responses[200].Schema.Ref);

            var post = doc.Paths["/pets"].Post;
            // For the POST, the request type itself becomes the body parameter, referred to by its
            // full name, and JSON is among the accepted content types.
            Assert.Equal("#/definitions/Pets.Api.NewPet", post.Parameters.Single(p => p.In == "body").Schema.Ref);
            Assert.Contains("application/json", post.Consumes);
            Assert.Equal("array", doc.Definitions["Pets.Api.Pet"].Properties["Tags"].Type);
        }

        [Fact]
        public void EachVerbOfARouteGetsThePathParameterAndBytesAreAByteString()
        {
            EndpointHost.ConfigureHost(new BasicAppHost(), "Pets", new ServiceManager(typeof(PetService).Assembly));

            var doc = new Exporter(null).Generate<Common.DTO.Swagger2>();

            var photo = doc.Paths["/pets/{Id}/photo"];
            Assert.Equal("path", photo.Get.Parameters.Single(p => p.Name == "Id").In);
            Assert.Equal("path", photo.Put.Parameters.Single(p => p.Name == "Id").In);
            // Image appears on the GET as well as on the PUT, so each verb gets the request's
            // other properties besides the path parameter.
            var image = photo.Get.Parameters.Single(p => p.Name == "Image");
            Assert.Equal("string", image.Type);
            Assert.Equal("byte", image.Format);
        }
    }
}
