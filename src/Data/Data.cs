namespace BlazorApp1.Data;
