UPDATE DbVersion SET Major = 8, Minor = 5, Build = 2241;
